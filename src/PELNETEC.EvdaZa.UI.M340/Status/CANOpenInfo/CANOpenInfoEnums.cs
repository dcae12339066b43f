namespace PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo
{
    /// <summary>
    /// Flashing States for the 'Run' LED
    /// </summary>
    public enum CanRunLedFlash
    {
        /// <summary>
        /// Means LED has one flash followed by relatively long off time
        /// </summary>
        Single = 0,

        /// <summary>
        /// Means LED has repetitive on/off cycle
        /// </summary>
        Blink = 1,

        /// <summary>
        /// Means LED is continously on
        /// </summary>
        On = 2
    }

    /// <summary>
    /// Flashing States for the 'Err' LED
    /// </summary>
    public enum CanErrorLedFlash
    {
        /// <summary>
        /// Means LED is continously off
        /// </summary>
        Off = 0,

        /// <summary>
        /// Occurs when the content of the488 receive error counter is 128 or on
        /// Means LED has one flash followed by long off time
        /// </summary>
        Single = 1,

        /// <summary>
        /// Occurs when either the Heartbeat Consumption has timed out or bus off
        /// Means LED has two flashes followed by relatively long off time
        /// </summary>
        Double = 2,

        /// <summary>
        /// Occurs when there is a node guarding time-out
        /// Means LED has three flashes followed by relatively long of time
        /// </summary>
        Triple = 3,

        /// <summary>
        /// Occurs when command
        /// Means LED has repetitive on/off cycle
        /// </summary>
        Blink = 4,

        /// <summary>
        /// Occurs when the content of the referece to warning limit reached register bit is set
        /// Means LED has one flash followed by relatively short off time
        /// </summary>
        Flash = 5,

        /// <summary>
        /// Means LED is continously on
        /// </summary>
        On = 6
    }
}
