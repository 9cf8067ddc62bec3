namespace Tests
{
    /// <summary>Tests that share the app's static state run one at a time.</summary>
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
