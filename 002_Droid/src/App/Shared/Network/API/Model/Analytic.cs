using System;

namespace App.Shared.Network.API.Model
{
    /// <summary>
    /// One analytics record. Every member is a public field, so tools that bind only properties
    /// will not see them.
    /// </summary>
    [Serializable]
	public class Analytic
	{
        /// <summary>
        /// Screen or page description
        /// </summary>
        public string Feature;

        /// <summary>
        /// What action was taken
        /// </summary>
        public string Action;

        /// <summary>
        /// What additional information was contextual to the feature/action
        /// </summary>
        public string Context;

        /// <summary>
        /// When the feedback happened
        /// </summary>
        public DateTime Time;
    }
}
