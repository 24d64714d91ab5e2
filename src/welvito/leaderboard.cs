namespace welvito
{

    /// <summary>
    /// Leaderboard code 
    /// </summary>
    public static class leaderboard
    {
        ///<summary>
        /// Extreme Motorbike Racing
        ///</summary>
           
        public const string leaderboard_extreme_motorbike_racing = "YOUR_LEADERBOARD_ID";
    }
}
