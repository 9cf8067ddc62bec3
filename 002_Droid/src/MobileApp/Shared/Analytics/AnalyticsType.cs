namespace MobileApp.Shared.Analytics
{
    /// <summary>
    /// What AnalyticsEngine.Log records: each nested enum is a feature and its members the
    /// actions (underscores read as spaces).
    /// </summary>
    public static class AnalyticsType
    {
        public enum Audio_Translation { Spanish, View }

        public enum Campus { View }

        public enum Care_And_Support { Detail, Resource, Talk_To_Someone, View }

        public enum Engagement { Attendance }

        public enum Give { Calculator, Give_Now, Learn_More, Manage_Account, View }

        public enum Group { Browse, Join, Member_Detail }

        public enum Group_Toolbox { AP_Board_Video, RightNow_Media, Study_Guide, View, Watch_Video }

        public enum More { My_Notes, View }

        public enum My_Family { Resource, Update_Photo, View }

        public enum Profile { View }

        public enum Watch { MIDARIA_Online, Message, Note, Share_Note, View }
    }
}
