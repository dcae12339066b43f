namespace PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo
{
    using System.Collections.Generic;

    /// <summary>
    /// Plain data holder for the CANopen master's general state and counters, with no change
    /// notification, so bound views do not refresh when a property is set later.
    /// </summary>
    public class CanOpenGeneralState
    {
        public string CanOpenMasterState { get; set; }          // Can Open Master  State

        public string CommunicationStatus { get; set; }         // Communication Status

        public string EventIndication { get; set; }             // Event Indication

        /// <summary>
        /// The counters, cycle times and bus loads are kept as strings, so they are shown as given
        /// and are not checked or compared as numbers here.
        /// </summary>
        public string GenericErrorCount { get; set; }           // Generic ErrorCount

        public string HardwareErrorCount { get; set; }          // Hardware ErrorCount

        public string SoftwareErrorCount { get; set; }          // Software ErrorCount

        public string CommunicationErrorCount { get; set; }     // Communication ErrorCount

        public string ProtocolErrorCount { get; set; }          // Protocol ErrorCount

        public string ExternalErrorCount { get; set; }          // External ErrorCount

        public string DeviceSpecific { get; set; }              // Device Specific

        public string MinMasterCycleTime { get; set; }          // Min Master CycleTime

        public string CurrentMasterCycleTime { get; set; }      //  Current Master CycleTime

        public string MaxMasterCycleTime { get; set; }          // Max Master CycleTime

        public string MinimumBusLoad { get; set; }              // MinimumBusLoad

        public string MaximumBusLoad { get; set; }              // MaximumBusLoad

        public string CurrentBusLoad { get; set; }              // CurrentBusLoad

        public string FramesReceived { get; set; }              // Frame Received

        public string FramesTransmitted { get; set; }           // Frame Transmitted

        public string CurrentErrorFrame { get; set; }           // Current Error Frame

        public string MinimumErrorFrame { get; set; }           // Minimum Error Frame

        public string MaximumErrorFrame { get; set; }           // Maximum Error Frame

        /// <summary>
        /// Slave devices of the bus; null until assigned, so readers must handle a missing list.
        /// </summary>
        public IList<CanOpenDevice> CanOpenSlaveList { get; set; }  // To hold the can open Slave List
    }
}
