/*
 * Enumerations used by the diagnostics pages: device and page kinds, platform families,
 * hot-standby CPU states, node-info attribute names, view modes, languages and memory data types.
 * DiagnosticsAttribute names are matched case-insensitively against node-info keys by
 * DiagnosticsResource.IsAttributePresent. UIElementFamily is parsed from the configuration's
 * UIElementLabelCategory by GetPlatform. Members without explicit values are numbered from zero in
 * declaration order, and several enumerations give extra names to an existing value.
 */
using System;
using System.Runtime.Serialization;

namespace PELNETEC.EvdaZa.Common
{
    /// <summary>
    /// Defines the type of ui element to render.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Numbered from 0 in declaration order, so inserting a member shifts every later value;
        /// each alias at the end takes the value of the member it names and moves with it.
        /// </summary>
        CPU,
        CRA,
        CRP,
        NOE,
        Analog,
        Digital,
        M340CPU,
        CANOpen,
        M340NOE,
        M340DDI,
        M340Generic,
        M340ASI,
        PremiumCPU,
        PremiumNOE,
        PremiumASI,
        PremiumGeneric,
        FIPIOActivity,
        PremiumFipioDDI,
        ANALOGINPUT,
        DIGITALINPUT,
        DIGITALM340INPUT,
        DIGITALM340OUTPUT,
        DIRECTACN,
        DXPAGE,
        EHCJCPPAGE,
        EHCMSPPAGE,
        KPA2TSTATISTICS,
        NETWORKPORTCONFIG,
        S908,
        STATUSPAGE,
        STATUSPAGEANYBUS,
        UCOMSTATISTICS,
        ASIPage,
        DiscreteModule,
        Generic,
        Unknown,
        AnalogBase,
        CRA507,
        EtherNet,
        None,
        Quantum,
        RIO_DRIVER,
        Rack,
        // The Premium pages' names for the layouts UI.Common's StatusPageCreator builds.
        CountingDevice = EHCMSPPAGE,
        /// <summary>
        /// Aliased names share one value, so ToString on such a value may return either name; for
        /// example FIPIOAnalog and TypePremiumAnalog both equal ANALOGINPUT.
        /// </summary>
        FIPIOAnalog = ANALOGINPUT,
        FIPIODevice = STATUSPAGEANYBUS,
        FipioDigitalInput = DIRECTACN,
        TypePremiumAnalog = ANALOGINPUT
    }

    /// <summary>
    /// Defines the UI element family to render.
    /// </summary>
    public enum UIElementFamily
    {
        /// <summary>
        /// For Quantum family configuration
        /// </summary>
        Quantum,
        /// <summary>
        /// For Premium family configuration
        /// </summary>
        Premium,
        /// <summary>
        /// For M340 family configuration
        /// </summary>
        M340,
        /// <summary>
        /// GetPlatform strips spaces and ignores case, so "Micro Basic" yields MicroBasic; a failed
        /// or null parse leaves the zero member, Quantum.
        /// </summary>
        MicroBasic,
        Micro,
        HMI,
        Silverlight,
        Large,
        M340HMI,
        Small,
        ZENOUI,
        Goliath
    }

    /// <summary>
    /// Defines the CPU Status configured in HSB
    /// </summary>
    public enum HotStandByCpuStatus
    {
        /// <summary>
        /// Undefined is pinned to 0, so an unset status reads as Undefined; names differing only in
        /// case, such as INACTIVE and Inactive or UNKNOWN and Unknown, are distinct values.
        /// </summary>
        Undefined = 0,
        Primary,
        Standby,
        Offline,
        SwitchedOff,
        Secondary,
        NOT_READY,
        INACTIVE,
        ACTIVE,
        INVALID,
        UNKNOWN,
        NotConfigured,
        Inactive,
        Active_primary,
        Active_StandBy,
        Unknown,
        Backup,
        NotConnected
    }
    /// <summary>
    /// Each name is the node-info key it selects; IsAttributePresent compares names
    /// case-insensitively, so pairs such as Ref and REF, Slot and slot or Fipio and FIPIO reach the
    /// same key, and IsGenericDevice accepts either casing of Fipio and CANopen as a device type.
    /// </summary>
    public enum DiagnosticsAttribute
    {
        Ref,
        Attribute,
        Error,
        Address,
        Repeat,
        Health,
        Type,
        Key,
        Name,
        PLC_HSBYINFO,
        PLC_HSBY_INFO,
        Pos,
        HealthSize,
        Size,
        Num,
        PLC_STATUS,
        DDT,
        IPAddress,
        HeadPos,
        Family,
        PLC_CANOPEN,
        CANopen,
        channel,
        value,
        Fipio,
        T_GEN_MOD,
        ALLVARIABLES,
        TEMPLATEKEYNAME,
        VELRANEX_BUS_INSTALLED_NAME,
        VELRANEX_EXPANSION_RACK_INDEX,
        VELRANEX_RACK_MODEL_ID,
        VELRANEX_RACK_POSITION_INDEX,
        UIElementLabelCategory,
        ASSEMBLYREFERENCE,
        Addr,
        AddressOffset,
        AddressValue,
        Adrr,
        CONDITIONAL_EXPRESSION,
        CPU,
        ChanAdvanced,
        Channel,
        ChannelNodeMini,
        Count,
        CurrentModuleIndex,
        DETAILROW,
        DIRECTION,
        DROP_NUM,
        DataStart,
        DeviceLogicalType,
        ElementAddress,
        FIRST_PORT,
        FIXED_MODULES,
        Feature,
        Header,
        IODataType,
        IODirection,
        IOGROUPS,
        IOGroupType,
        IOOF,
        IOType,
        InitValue,
        IoId,
        KEYED,
        LastSegmentAddressAttribute,
        LocalAddress,
        MEMORY,
        MIX,
        MODULE_STATUS,
        MainLevel,
        ModuleName,
        ModuleType,
        NO,
        NODETYPE,
        NUMCH,
        NameAttribute,
        NumberOfInputWords,
        OBJ,
        OFFSET,
        Offset,
        PSM_FUNCT,
        PhysicalPort,
        Position,
        PositionIndex,
        QuatumERElement,
        REF,
        REPEAT,
        ReadStartAddress,
        Reference,
        START,
        STATUS,
        STATUS1,
        Slot,
        SlotID,
        SpecialDesc,
        StartChannel,
        StartNumber,
        StartingChannelNumber,
        StatusAddressObject,
        StatusAddressValue,
        TMEChannel,
        TType,
        TabRef,
        TermBlockType,
        TerminalName,
        Value,
        Variant,
        address,
        adr_ed,
        adrress,
        modelDefinition,
        nodeinfo_type,
        physno,
        runmode,
        sendMode,
        slot,
        template,
        type,
        FIPIO,
        /// <summary>
        /// DevType holds the bus protocol that IsDIO, IsERIO and IsRIO compare case-insensitively
        /// with DIO, ERIO and RIO.
        /// </summary>
        DevType,
        AddL,
        Driver,
        DevName,
        BusAddress,
        SlotNum,
        MaxDrpNum,
        MODDEF,
        /// <summary>
        /// GetCPUPos reads this key from the node info of the first layout level.
        /// </summary>
        HeadPhysicalPosition,
        DevErrorAddress,
        ADDRESS,
        AppID,
        AreaIW,
        AreaType,
        BaseOffset,
        Bit_Name,
        CPUStatus,
        DataType,
        DeviceReference,
        DropDescription,
        EngineDescriptiveName,
        GroupName,
        HOST,
        ID,
        IOAddress,
        IOLIST,
        IOReadReference,
        IORepeationCount,
        ISRAdressInput,
        ISR_Data_Type,
        ISR_No_of_Consecutive_Objects,
        Id,
        IpAddress,
        IsHotStandByCPUCardFor140Model,
        IsHotStandByCPUCardFor84Model,
        LOGICNODE,
        ObjectType,
        Operation,
        PLCTag,
        POSITION,
        Parameter,
        ParameterType,
        PowerSupplySpecs,
        Power_Supply,
        ReadAddressCount,
        ReadAddressType,
        SEC_ADDRESS,
        SerialNumber,
        Slot_Number,
        UNITYPE,
        UnsignedInt16,
        VarName
    }

    /// <summary>
    /// Defines the view type of the cart.
    /// </summary>
    [DataContract]
    public enum ErgonomicsEnumeration
    {
        /// <summary>
        /// SingleView is the zero member and so the value of an unset field.
        /// </summary>
        SingleView,
        GlobalView
    }

    /// <summary>
    /// Language choices held by DiagnosticsResource.CurrentLanguage; the short codes and regional
    /// names are aliases, so FR equals French and CH, Chinese_Simplified_PRC and ChineseZh all
    /// equal Chinese, and an unset value means English.
    /// </summary>
    [DataContract]
    public enum CultureEnumeration
    {
        English,
        French,
        Italian,
        Spanish,
        German,
        Chinese,
        Chinese_Simplified_PRC = Chinese,
        EN = English,
        FR = French,
        GE = German,
        IT = Italian,
        SP = Spanish,
        CH = Chinese,
        EnglishUSA = English,
        ChineseZh = Chinese
    }

    /// <summary>
    /// This enumeration defines the datatype of the READ or WRITE memory to display.
    /// </summary>
    [DataContract]
    public enum DataType
    {
        /// <summary>
        /// DiagnosticsResource gives BOOL and WORD as default type names; spellings differing only
        /// in case, such as BOOL and Bool or WORD and Word, are separate members with different
        /// values.
        /// </summary>
        INT,
        BOOL,
        BYTE,
        UDINT,
        DINT,
        EBOOL,
        WORD,
        DWORD,
        BIT,
        Binary,
        Bool,
        DATA,
        Double,
        Int,
        TypeK,
        TypeW,
        Unsigned,
        VARIANT,
        Word,
        bol,
        dINT,
        uint16,
        uint32,
        DigIO8,
        DigIO16,
        DigIO32,
        Unity
    }
}
