namespace SpinView
{
    /// <summary>
    /// The keys of the answers the analytics log records.
    /// </summary>
    public static class GAEnums
    {
        /// <summary>The answers of the feedback survey.</summary>
        public static class NPSUserResponse
        {
            public const string NPSScore = "NPSScore";
            public const string MainReasonForScore = "MainReasonForScore";
            public const string SuggestedImprovement = "SuggestedImprovement";
            public const string UserEmail = "UserEmail";
        }
    }
}
