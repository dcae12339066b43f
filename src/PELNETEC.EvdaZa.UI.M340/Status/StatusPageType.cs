namespace PELNETEC.EvdaZa.UI.M340.Status
{
    /// <summary>
    /// This enum is being used to specify the status page Selection
    /// </summary>
    public enum StatusPageType
    {
        /// <summary>
        /// To represent the Ethernet Status Sheet
        /// </summary>
        Ethernet,

        /// <summary>
        /// To represent the CANOpen Status Sheet
        /// </summary>
        CanOpen,

        /// <summary>
        /// To represent the Normal Status sheet
        /// </summary>
        Normal
    }
}
