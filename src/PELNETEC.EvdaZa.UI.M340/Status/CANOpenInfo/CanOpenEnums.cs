namespace PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo
{
    /// <summary>
    /// Network management near platform socket layout byte thirteen
    /// </summary>
    public enum NMT : int
    {
        /// <summary>
        /// Not assigned Nodes. The value is nodes state.
        /// </summary>
        NotAssigned = 0,

        /// <summary>
        /// Stopped Nodes. Nodes are running in stopped mode. The value is nodes state.
        /// </summary>
        Stopped = 1,

        /// <summary>
        /// Operational Nodes. Nodes are running in this mode. The value is nodes state.
        /// </summary>
        Operational = 2,

        /// <summary>
        /// PreOperational Nodes. Nodes are running in PreOperational mode. The value is nodes state.
        /// </summary>
        PreOperational = 3,

        /// <summary>
        /// Unknown state. Nodes are in unknow state. The value is nodes state.
        /// </summary>
        Unknown = 4
    }

    /// <summary>
    /// Emmergency constants
    /// </summary>
    public enum Emergency
    {
        /// <summary>
        /// Emergency definition value
        /// </summary>
        Emergency = 0
    }

    /// <summary>
    /// Master state constants
    /// </summary>
    public enum MasterState
    {
        /// <summary>
        /// Master constant status value - Unassigned
        /// </summary>
        NotAssigned = 0,

        /// <summary>
        /// Master constant status value - Unknown
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// Master constant status value - Ok
        /// </summary>
        Ok = 2,

        /// <summary>
        /// Master constant status value - Failed
        /// </summary>
        Failed = 3,

        /// <summary>
        /// Master constant status value - Configured
        /// </summary>
        Configured = 4,

        /// <summary>
        /// Master constant status value - Default
        /// </summary>
        Default = 5,

        /// <summary>
        /// Master constant status value - Assigned
        /// </summary>
        Assigned = 6,

        /// <summary>
        /// Master constant status value - NotConfigured
        /// </summary>
        NotConfigured = 7,

        /// <summary>
        /// Master status value - slave missing, configured but never seen
        /// </summary>
        Missing,

        /// <summary>
        /// Master status value - slave lost after it was seen
        /// </summary>
        Lost
    }
}
