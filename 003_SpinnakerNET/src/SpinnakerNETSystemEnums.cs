/*
 * Declares int-backed enumerations whose members all have values written out explicitly, plus one
 * internal struct with a fixed native layout. The enums carry selectors, modes, status readouts,
 * chunk identifiers and error results as plain integers. Each enum numbers its own members from
 * its own starting point, so identically named members in different enums often have different
 * values. Most enums end with a count member that is one past the highest real value; the Error,
 * DisparityProcessingMethod and HeatmapColor enums have none. The file has no methods or shared
 * state, so nothing depends on the order of use.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SpinnakerNET
{
    /// <summary>
    /// Member values are positions, not line numbers. Line1 is 0 here but 1 in
    /// AcquisitionTriggerSourceEnums, so converting between the two must go by name, never by
    /// casting the integer.
    /// </summary>
    public enum ExposureActiveModeEnums
    {
        Line1               = 0,	
        AnyPixels           = 1,	
        AllPixels           = 2,
        /// <summary>
        /// The last member is a count, not a setting. It equals the number of real members (three,
        /// valued 0 to 2), so it can bound loops or size arrays. Enum.GetValues also returns it, so
        /// enumerations over the type need to exclude it.
        /// </summary>
        NUM_EXPOSUREACTIVEMODE =3 
    }
    
    /// <summary>
    /// Unknown_Interface takes 0, so a default-initialized field or a zeroed value reads as
    /// Unknown_Interface rather than as a real interface type.
    /// </summary>
    public enum InterfaceTypeEnum
    {
        Unknown_Interface        = 0,	
        GEV_Interface            = 1,	
        CL_Interface             = 2,	
        CXP_Interface            = 3,	
        U3V_Interface            = 4,	
        NUMINTERFACETYPE         =5 
    }
// C# allows a semicolon after a type's closing brace, and it changes nothing; the same stray
// semicolons recur after many later enums.
;


    /// <summary>
    /// Because every value is written out, a new member needs its own number, and the count must be
    /// raised by hand; nothing renumbers automatically.
    /// </summary>
    public enum AcquisitionModeEnums
    {
        SingleFrame	    =0,	
        MultiFrame       =1,	
        Continuous       =2,	
        NUM_ACQUISITIONMODE   =3	
    }
    
    public enum AcquisitionBurstFrameCountModeEnums
    {
        VariableACrossF	=0,	
        VariableAPlusF	=1,	
        NUM_ACQUISITIONBURSTFRAMECOUNTMODE =2	
    }
    
    /// <summary>
    /// ExposureActive is 2 here but 5 in AcquisitionTriggerSelectorEnums; identical names in
    /// different enums do not share values.
    /// </summary>
    public enum AcquisitionStatusSelectorEnums
    {
        AcquisitionTriggerWait	    =0,	
        FrameTriggerWait	            =1,	
        ExposureActive	            =2,	
        LineTriggerWait	            =3,	
        IntensifierGating	            =4,	
        NUM_ACQUISITIONSTATUSSELECTOR    =5	
    }
;


    /// <summary>
    /// The order LevelLow, LevelHigh, FallingEdge, RisingEdge, AnyEdge (0 to 4) repeats in
    /// CounterResetActivationEnums and CounterTriggerActivationEnums. EncoderResetActivationEnums
    /// reverses it.
    /// </summary>
    public enum AcquisitionTriggerActivationEnums
    {
        LevelLow	    =0,	
        LevelHigh	    =1,	
        FallingEdge	    =2,	
        RisingEdge	    =3,	
        AnyEdge	    =4,	
        NUM_ACQUISITIONTRIGGERACTIVATION =5	
    }
    
    /// <summary>
    /// Sixteen selectors run contiguously from AcquisitionStart at 0 to ExposureOverlapTimeMax0 at
    /// 15, with the count at 16.
    /// </summary>
    public enum AcquisitionTriggerSelectorEnums
    {
        AcquisitionStart	    =0,	
        FrameStart	            =1,	
        FrameBurstStart	    =2,	
        FrameBurstEnd	    =3,	
        LineStart	            =4,	
        ExposureActive	    =5,	
        ExposureStart            =6,	
        ExposureEnd            =7,	
        MultiSlopeExposureStart  =8,	
        KneepointStart            =9,	
        SensorDataStart	        =10,	
        SensorDataEnd	            =11,	
        SensorOutputDataStart	=12,	
        SensorOutputDataEnd	    =13,	
        AstroPixelReadoutStart    =14,	
        ExposureOverlapTimeMax0  =15,	
        NUM_ACQUISITIONTRIGGERSELECTOR =16	
    }
    
    /// <summary>
    /// These twenty sources, with Off at 19 rather than 0, are duplicated value for value in
    /// CounterResetSourceEnums and CounterTriggerSourceEnums, so a cast between those three keeps
    /// the name. EncoderSourceAEnums instead puts Off at 0.
    /// </summary>
    public enum AcquisitionTriggerSourceEnums
    {
        Line0	            =0,	
        Line1	            =1,	
        Line2	            =2,	
        Line3	            =3,	
        UserOutput0	    =4,	
        UserOutput1	    =5,	
        UserOutput2	    =6,	
        UserOutput3	    =7,	
        Line4	            =8,	
        Line5	            =9,	
        Counter0Start	    =10,	
        Counter1Start	    =11,	
        Counter0End	    =12,	
        Counter1End	    =13,	
        LogicBlock0	    =14,	
        LogicBlock1	    =15,	
        ExposureStart	    =16,	
        ExposureEnd	    =17,	
        FrameTriggerWait    =18,	
        /// <summary>
        /// Off is the last real member, so a zero-initialized value of this type is Line0, not Off.
        /// </summary>
        Off	            =19,	
        NUM_ACQUISITIONTRIGGERSOURCE =20	
    }
;


    /// <summary>
    /// Off is 0 and On is 1 here. DeviceLinkHeartbeatModeEnums uses the opposite order, so the
    /// integer cannot be read as a flag in general.
    /// </summary>
    public enum ActionUnconditionalModeEnums
    {
        Off	=0,	
        On	=1,	
        NUM_ACTIONUNCONDITIONALMODE =2	
    }
;


    /// <summary>
    /// Red, Green and Blue are 0, 1 and 2, so a value can index a three-element array sized by the
    /// count member.
    /// </summary>
    public enum BalanceRatioSelectorEnums
    {
        Red	            =0,	
        Green	            =1,	
        Blue	            =2,	
        NUM_BALANCERATIOSELECTOR =3	
    }
;


    public enum BinningHorizontalModeEnums
    {
        Average	=0,	
        Sum	    =1,	
        NUM_BINNINGHORIZONTALMODE =2	
    }
    
    public enum BinningSelectorEnums
    {
        All	            =0,	
        Sensor	    =1,	
        NUM_BINNINGSELECTOR =2	
    }
    
    public enum BinningVerticalModeEnums
    {
        Average	=0,	
        Sum	    =1,	
        NUM_BINNINGVERTICALMODE =2	
    }
;


    /// <summary>
    /// BlackLevelAuto, ExposureAuto, GainAuto and the two balance enums all use Off 0, Once 1,
    /// Continuous 2, so the same integers mean the same setting across them.
    /// </summary>
    public enum BlackLevelAutoBalanceEnums
    {
        Off	            =0,	
        Once	            =1,	
        Continuous	    =2,	
        NUM_BLACKLEVELAUTOBALANCE =3	
    }
    
    public enum BlackLevelAutoEnums
    {
        Off	            =0,	
        Once	            =1,	
        Continuous	    =2,	
        NUM_BLACKLEVELAUTO =3	
    }
    
    /// <summary>
    /// Single-member enums still carry a count of 1. The only real setting is 0, which is also the
    /// default.
    /// </summary>
    public enum BlackLevelModeEnums
    {
        AnalogCorrection	    =0,	
        NUM_BLACKLEVELMODE =1	
    }
    
    public enum BlackLevelSelectorEnums
    {
        All	    =0,	
        NUM_BLACKLEVELSELECTOR =1	
    }
;


    /// <summary>
    /// OldestFirst is 0 and therefore the value of an unassigned field; NewestOnly is 2.
    /// </summary>
    public enum BufferHandlingModeEnums
    {
        OldestFirst	        =0,	
        OldestFirstOverwrite	=1,	
        NewestOnly	        =2,	
        NUM_BUFFERHANDLINGMODE =3	
    }
;


    /// <summary>
    /// The integer is not a boolean: NotSupported is 0, False 1 and True 2. Treating any nonzero
    /// value as true would read False as true.
    /// </summary>
    public enum ChunkModeActiveEnums
    {
        NotSupported	    =0,	
        False	            =1,	
        True	            =2,	
        NUM_CHUNKMODEACTIVE =3	
    }
    
    /// <summary>
    /// This is the longest list in the file: 86 contiguous selectors from FrameID at 0 to
    /// PixelIntensityMS at 85. Each explicit number matches its position, and removing an entry
    /// would leave a gap that the count no longer describes.
    /// </summary>
    public enum ChunkSelectorEnums
    {
        FrameID	                =0,	
        Timestamp	                =1,	
        ExposureTime	            =2,	
        Gain	                    =3,	
        Black	                    =4,	
        BlackLevel	            =5,	
        Offset	                =6,	
        BalanceRatio	        =7,	
        BalanceWhite	                =8,	
        AcquisitionFrameCount	    =9,	
        ChunkExpectedColorCodingID  =10,	
        Image	                    =11,	
        OffsetX	                =12,	
        OffsetY	                =13,	
        Width	                    =14,	
        Height	                =15,	
        PixelFormat	            =16,	
        SensorWidth	            =17,	
        SensorHeight	            =18,	
        PayloadCRC16	            =19,	
        LinkSpeed	                =20,	
        PixelDynamicRangeMin	    =21,	
        PixelDynamicRangeMax	    =22,	
        ImageBufferDataSize	    =23,	
        DecimationHorizontalMode    =24,	
        DecimationVerticalMode	    =25,	
        PayloadCRC32	            =26,	
        PTPDataSet	            =27,	
        BinningHorizontalMode	    =28,	
        BinningVerticalMode	    =29,	
        TransferOrder	            =30,	
        MultipleRAWOutputID	    =31,	
        RGB888Encoding	            =32,	
        ImageOffsetXShift	        =33,	
        ImageOffsetYShift	        =34,	
        ColorEncoding	            =35,	
        Lna	                    =36,	
        ADCLevel	                =37,	
        DSA	                    =38,	
        YcbCrConversionType	    =39,	
        SensorOutputMode	        =40,	
        RgbYCrMirror	            =41,	
        PixelRetrieving	        =42,	
        BinningVerticalAverage	    =43,	
        BinningHorizontalAverage    =44,	
        OffsetMaxYcrYcb	        =45,	
        OffsetMaxR	                =46,	
        OffsetMaxGb	            =47,	
        OffsetMaxGr	            =48,	
        OffsetMaxB	                =49,	
        OffsetMinYcrYcb	        =50,	
        OffsetMinR	                =51,	
        OffsetMinGb	            =52,	
        OffsetMinGr	            =53,	
        OffsetMinB	                =54,	
        BinningVerticalMask	    =55,	
        BinningHorizontalMask	    =56,	
        YCbCr601MultiplierMax	    =57,	
        YCbCr709MultiplierMax	    =58,	
        CrYMultiplierMax	        =59,	
        CrMultiplierMax	        =60,	
        CbGMultiplierMax	        =61,	
        CbMultiplierMax	        =62,	
        BStatus	                =63,	
        PFCStatus	                =64,	
        PFCSystemState	        =65,	
        PFCSystemMonitor	        =66,	
        PFCVar1	                =67,	
        PFCVar2	                =68,	
        PFCVar3	                =69,	
        PFCVar4	                =70,	
        PFCVar5	                =71,	
        PFCVar6	                =72,	
        PFCVar7	                =73,	
        PFCVar8	                =74,	
        PFCVar9	                =75,	
        PFCVar10	                =76,	
        PFCVar11	                =77,	
        PFCVar12	                =78,	
        PFCVar13	                =79,	
        PFCVar14	                =80,	
        PFCVar15	                =81,	
        PFCVar16	                =82,	
        PFCIndex	                =83,	
        PFCInUse	                =84,	
        PixelIntensityMS	        =85,	
        /// <summary>
        /// The count is 86, one past PixelIntensityMS, so looping from 0 to below it visits every
        /// selector once.
        /// </summary>
        NUM_CHUNKSELECTOR =86	
    }
;


    /// <summary>
    /// CX4 variants share one numbering with the plain ones, so BaseCX4 (2) falls between Medium
    /// (1) and Full (3).
    /// </summary>
    public enum ClConfigurationEnums
    {
        Base	        =0,	
        Medium	    =1,	
        BaseCX4	    =2,	
        Full	        =3,	
        FullCX4	    =4,	
        Deca	        =5,	
        NUM_CLCONFIGURATION =6	
    }
    
    public enum ClMediumEnums
    {
        PairA	        =0,	
        PairB	        =1,	
        PairC	        =2,	
        PairD	        =3,	
        NUM_CLMEDIUM =4	
    }
    
    public enum ClMediumStatusEnums
    {
        MediumA	        =0,	
        MediumB	        =1,	
        MediumC	        =2,	
        MediumD	        =3,	
        NUM_CLMEDIUMSTATUS =4	
    }
    
    public enum ClOptionEnums
    {
        No	        =0,	
        Yes	        =1,	
        NUM_CLOPTION =2	
    }
    
    public enum ClPageWidthEnums
    {
        Internal	            =0,	
        External	            =1,	
        LineScanInternal	    =2,	
        LineScanExternalControl    =3,	
        NUM_CLPAGEWIDTH =4	
    }
    
    /// <summary>
    /// Members are indexes, not rates: Baud9600 is 0 and Baud921600 is 7, so (int)value never gives
    /// the speed. DeviceSerialPortBaudRateEnums shares the first eight values but stops with a
    /// count of 8 instead of 12.
    /// </summary>
    public enum ClSerialBaudRateEnums
    {
        Baud9600	=0,	
        Baud19200	=1,	
        Baud38400	=2,	
        Baud57600	=3,	
        Baud115200	=4,	
        Baud230400	=5,	
        Baud460800	=6,	
        Baud921600	=7,	
        Baud2500000	=8,	
        Baud3125000	=9,	
        Baud6250000	=10,	
        Baud12500000=11,	
        NUM_CLSERIALBAUDRATE =12	
    }
;


    public enum ClockSourceSelectorEnums
    {
        Domain1x	    =0,	
        Domain2x	    =1,	
        Domain4x	    =2,	
        CXPClock	    =3,	
        LateralClock	=4,	
        NUM_CLOCKSOURCESELECTOR =5	
    }
;


    public enum CmdTestEnums
    {
        TestID1	        =0,	
        TestID2	        =1,	
        NUM_CMDTEST =2	
    }
;


    public enum ColorSpaceEnums
    {
        sRGB	    =0,	
        adobeRGB	=1,	
        NUM_COLORSPACE =2	
    }
;


    /// <summary>
    /// This list omits Base and BaseCX4, so every shared name is lower than in
    /// ClConfigurationEnums: Medium 0 versus 1, Full 1 versus 3, FullCX4 2 versus 4, Deca 3 versus
    /// 5.
    /// </summary>
    public enum ClConfigurationPreferredEnums
    {
        Medium	    =0,	
        Full	        =1,	
        FullCX4	    =2,	
        Deca	        =3,	
        NUM_CLCONFIGURATIONPREFERRED =4	
    }
    
    public enum CxpConnectionTestModeEnums
    {
        Off	        =0,	
        Mode1	        =1,	
        NUM_CXPCONNECTIONTESTMODE =2	
    }
    
    /// <summary>
    /// Auto holds 0, so each link setting is one higher than in CxpLinkConfigurationPreferredEnums
    /// and one lower than in CxpLinkConfigurationStatusEnums. For example, CXP6_X4 is 20 here, 19
    /// in the preferred list and 21 in the status list.
    /// </summary>
    public enum CxpLinkConfigurationEnums
    {
        Auto	        =0,	
        /// <summary>
        /// Settings come in groups of five per X suffix (CXP1, CXP2, CXP3, CXP5, CXP6), so CXP1_X2
        /// follows CXP6_X1 at 6.
        /// </summary>
        CXP1_X1	    =1,	
        CXP2_X1	    =2,	
        CXP3_X1	    =3,	
        CXP5_X1	    =4,	
        CXP6_X1	    =5,	
        CXP1_X2	    =6,	
        CXP2_X2	    =7,	
        CXP3_X2	    =8,	
        CXP5_X2	    =9,	
        CXP6_X2	    =10,	
        CXP1_X3	    =11,	
        CXP2_X3	    =12,	
        CXP3_X3	    =13,	
        CXP5_X3	    =14,	
        CXP6_X3	    =15,	
        CXP1_X4	    =16,	
        CXP2_X4	    =17,	
        CXP3_X4	    =18,	
        CXP5_X4	    =19,	
        CXP6_X4	    =20,	
        CXP1_X5	    =21,	
        CXP2_X5	    =22,	
        CXP3_X5	    =23,	
        CXP5_X5	    =24,	
        CXP6_X5	    =25,	
        CXP1_X6	    =26,	
        CXP2_X6	    =27,	
        CXP3_X6	    =28,	
        CXP5_X6	    =29,	
        CXP6_X6	    =30,	
        NUM_CXPLINKCONFIGURATION =31	
    }
;


    /// <summary>
    /// Without Auto, this list starts at CXP1_X1 = 0 and ends at CXP6_X6 = 29, with the count at
    /// 30.
    /// </summary>
    public enum CxpLinkConfigurationPreferredEnums
    {
        CXP1_X1	    =0,	
        CXP2_X1	    =1,	
        CXP3_X1	    =2,	
        CXP5_X1	    =3,	
        CXP6_X1	    =4,	
        CXP1_X2	    =5,	
        CXP2_X2	    =6,	
        CXP3_X2	    =7,	
        CXP5_X2	    =8,	
        CXP6_X2	    =9,	
        CXP1_X3	    =10,	
        CXP2_X3	    =11,	
        CXP3_X3	    =12,	
        CXP5_X3	    =13,	
        CXP6_X3	    =14,	
        CXP1_X4	    =15,	
        CXP2_X4	    =16,	
        CXP3_X4	    =17,	
        CXP5_X4	    =18,	
        CXP6_X4	    =19,	
        CXP1_X5	    =20,	
        CXP2_X5	    =21,	
        CXP3_X5	    =22,	
        CXP5_X5	    =23,	
        CXP6_X5	    =24,	
        CXP1_X6	    =25,	
        CXP2_X6	    =26,	
        CXP3_X6	    =27,	
        CXP5_X6	    =28,	
        CXP6_X6	    =29,	
        NUM_CXPLINKCONFIGURATIONPREFERRED =30	
    }
    
    /// <summary>
    /// None and Pending take 0 and 1, so CXP1_X1 starts at 2 and CXP6_X6 ends at 31; the count is
    /// 32.
    /// </summary>
    public enum CxpLinkConfigurationStatusEnums
    {
        None	        =0,	
        Pending	    =1,	
        CXP1_X1	    =2,	
        CXP2_X1	    =3,	
        CXP3_X1	    =4,	
        CXP5_X1	    =5,	
        CXP6_X1	    =6,	
        CXP1_X2	    =7,	
        CXP2_X2	    =8,	
        CXP3_X2	    =9,	
        CXP5_X2	    =10,	
        CXP6_X2	    =11,	
        CXP1_X3	    =12,	
        CXP2_X3	    =13,	
        CXP3_X3	    =14,	
        CXP5_X3	    =15,	
        CXP6_X3	    =16,	
        CXP1_X4	    =17,	
        CXP2_X4	    =18,	
        CXP3_X4	    =19,	
        CXP5_X4	    =20,	
        CXP6_X4	    =21,	
        CXP1_X5	    =22,	
        CXP2_X5	    =23,	
        CXP3_X5	    =24,	
        CXP5_X5	    =25,	
        CXP6_X5	    =26,	
        CXP1_X6	    =27,	
        CXP2_X6	    =28,	
        CXP3_X6	    =29,	
        CXP5_X6	    =30,	
        CXP6_X6	    =31,	
        NUM_CXPLINKCONFIGURATIONSTATUS =32	
    }
    
    /// <summary>
    /// Auto, not Off, is 0 here, so a default value reads as Auto.
    /// </summary>
    public enum CxpPoCxpStatusEnums
    {
        Auto	    =0,	
        Off	    =1,	
        Tripped	=2,	
        NUM_CXPPOCXPSTATUS =3	
    }
;


    public enum CounterResetActivationEnums
    {
        LevelLow	    =0,	
        LevelHigh	    =1,	
        FallingEdge	    =2,	
        RisingEdge	    =3,	
        AnyEdge	    =4,	
        NUM_COUNTERRESETACTIVATION =5	
    }
    
    public enum CounterResetSourceEnums
    {
        Line0	            =0,	
        Line1	            =1,	
        Line2	            =2,	
        Line3	            =3,	
        UserOutput0	    =4,	
        UserOutput1	    =5,	
        UserOutput2	    =6,	
        UserOutput3	    =7,	
        Line4	            =8,	
        Line5	            =9,	
        Counter0Start	    =10,	
        Counter1Start	    =11,	
        Counter0End	    =12,	
        Counter1End	    =13,	
        LogicBlock0	    =14,	
        LogicBlock1	    =15,	
        ExposureStart	    =16,	
        ExposureEnd	    =17,	
        FrameTriggerWait    =18,	
        Off	            =19,	
        NUM_COUNTERRESETSOURCE =20	
    }
    
    /// <summary>
    /// Counter0 and Counter1 are 0 and 1. Source enums with similar names use other values, where
    /// Counter0Start is 10.
    /// </summary>
    public enum CounterSelectorEnums
    {
        Counter0	    =0,	
        Counter1	    =1,	
        NUM_COUNTERSELECTOR =2	
    }
    
    /// <summary>
    /// CounterIdle is 0 and the default; CounterOverflow is the highest status at 4.
    /// </summary>
    public enum CounterStatusEnums
    {
        CounterIdle	    =0,	
        CounterTriggerWait	=1,	
        CounterActive	    =2,	
        CounterCompleted	=3,	
        CounterOverflow	=4,	
        NUM_COUNTERSTATUS =5	
    }
    
    public enum CounterTriggerActivationEnums
    {
        LevelLow	    =0,	
        LevelHigh	    =1,	
        FallingEdge	    =2,	
        RisingEdge	    =3,	
        AnyEdge	    =4,	
        NUM_COUNTERTRIGGERACTIVATION =5	
    }
    
    public enum CounterTriggerSourceEnums
    {
        Line0	            =0,	
        Line1	            =1,	
        Line2	            =2,	
        Line3	            =3,	
        UserOutput0	    =4,	
        UserOutput1	    =5,	
        UserOutput2	    =6,	
        UserOutput3	    =7,	
        Line4	            =8,	
        Line5	            =9,	
        Counter0Start	    =10,	
        Counter1Start	    =11,	
        Counter0End	    =12,	
        Counter1End	    =13,	
        LogicBlock0	    =14,	
        LogicBlock1	    =15,	
        ExposureStart	    =16,	
        ExposureEnd	    =17,	
        FrameTriggerWait    =18,	
        Off	            =19,	
        NUM_COUNTERTRIGGERSOURCE =20	
    }
;


    /// <summary>
    /// Decimation offers only Discard at 0, while binning offers Average and Sum. Both selector
    /// enums use All 0 and Sensor 1.
    /// </summary>
    public enum DecimationHorizontalModeEnums
    {
        Discard	=0,	
        NUM_DECIMATIONHORIZONTALMODE =1	
    }
    
    public enum DecimationSelectorEnums
    {
        All	            =0,	
        Sensor	    =1,	
        NUM_DECIMATIONSELECTOR =2	
    }
    
    public enum DecimationVerticalModeEnums
    {
        Discard	=0,	
        NUM_DECIMATIONVERTICALMODE =1	
    }
;


    public enum DefectCorrectionModeEnums
    {
        Average	    =0,	
        Highlight	    =1,	
        Zero	        =2,	
        NUM_DEFECTCORRECTIONMODE =3	
    }
    
    /// <summary>
    /// The zero value is DP_AddNOK, so an uninitialized status reads as DP_AddNOK, while DP_OK is 1
    /// and DP_AddOK is 7. Compare against named members, not against 0.
    /// </summary>
    public enum DefectPixelStatusEnums
    {
        DP_AddNOK	            =0,	
        DP_OK	                =1,	
        DP_ListEmpty            =2,	
        DP_DefectNotFound	    =3,	
        DP_DefectOutOfRange	    =4,	
        DP_TableAlreadyFull	    =5,	
        DP_DefectAlreadyExists	=6,	
        DP_AddOK	            =7,	
        NUM_DEFECTPIXELSTATUS =8	
    }
    
    public enum DefectPixelTestModeEnums
    {
        Off	                                =0,	
        MarkDefectsWhiteOnVideo	            =1,	
        MarkDefectsBlackOnVideo                =2,	
        ShowDefectsAsWhiteOnBlackBackground    =3,	
        NUM_DEFECTPIXELTESTMODE =4	
    }
;


    /// <summary>
    /// Off is 0; LineDuplication and Weave follow at 1 and 2.
    /// </summary>
    public enum DeinterlacingEnums
    {
        Off                =0,	
        LineDuplication    =1,	
        Weave                =2,	
        NUM_DEINTERLACING =3	
    }
;


    /// <summary>
    /// Unknown is 0 and the default. Seven states run to OpenReadOnly at 6, and the count, spelled
    /// without the underscore most counts use, is 7.
    /// </summary>
    public enum DeviceAccessStatusEnum
    {
        Unknown	            =0,	
        ReadWrite	            =1,	
        ReadOnly	            =2,	
        NoAccess	            =3,	
        Busy	                =4,	
        OpenReadWrite	        =5,	
        OpenReadOnly	        =6,	
        NUMDEVICEACCESSSTATUS =7	
    }
    
    public enum DeviceCharacterSetEnums
    {
        UTF8	        =0,	
        ASCII	        =1,	
        NUM_DEVICECHARACTERSET =2	
    }
    
    public enum DeviceClockSelectorEnums
    {
        Sensor	        =0,	
        SensorDigitization	=1,	
        CameraLink	        =2,	
        NUM_DEVICECLOCKSELECTOR =3	
    }
    
    public enum DeviceConnectionStatusEnums
    {
        Active	        =0,	
        Inactive	    =1,	
        NUM_DEVICECONNECTIONSTATUS =2	
    }
    
    public enum DeviceCurrentSpeedEnum
    {
        UnknownSpeed	        =0,	
        LowSpeed	            =1,	
        FullSpeed	            =2,	
        HighSpeed	            =3,
        SuperSpeed            =4,	
        /// <summary>
        /// C# permits the trailing comma after the count member, and it has no effect.
        /// </summary>
        NUMDEVICECURRENTSPEED =5,	
    }
    
    public enum DeviceDataRW_SelectEnums
    {
        Read	        =0,	
        Write	        =1,	
        NUM_DEVICEDATARW_SELECT =2	
    }
    
    /// <summary>
    /// DD_OK is 0 and every other status is nonzero, so a zero test alone separates DD_OK from the
    /// rest.
    /// </summary>
    public enum DeviceDataStatusEnums
    {
        DD_OK	                =0,	
        DD_WriteOutsideDataSpace    =1,	
        DD_ReadOutsideDataSpace    =2,	
        DD_ProtocolMismach	    =3,	
        DD_CRCMismach	            =4,	
        DD_FWIDMismach	        =5,	
        DD_EnterNext	                =6,	
        DD_Complete	            =7,	
        NUM_DEVICEDATASTATUS =8	
    }
    
    /// <summary>
    /// Legacy is 0 and Standard 1; the trailing comma after the count is ignored by C#.
    /// </summary>
    public enum DeviceEndianessMechanismEnum
    {
        Legacy	                    =0,	
        Standard	                =1,	
        NUMDEVICEENDIANESSMECHANISM =2,	
    }
;


    /// <summary>
    /// Size fixes the struct at 48 bytes although its one declared field, a long, takes 8; the
    /// other 40 bytes are padding. Sequential keeps that field at offset 0. Being internal, the
    /// type is visible only inside this assembly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)] //allows C++ class to be initialized and exported as with unmanaged data types.
    [System.Runtime.CompilerServices.NativeCppClass] 
    [HostProtection(SecurityAction.LinkDemand, MayLeakOnAbort = true)]
    internal struct DeviceEventRedirector 
    {
         /// long->int64_t
         private long flg;
    }

    /// <summary>
    /// Inactive is 0 and Active 1, the reverse of DeviceConnectionStatusEnums, where Active is 0.
    /// </summary>
    public enum DeviceIndicatorModeEnums
    {
        Inactive	    =0,	
        Active	    =1,	
        ErrorStatus	    =2,	
        NUM_DEVICEINDICATORMODE =3	
    }
    
    /// <summary>
    /// On is 0 and Off is 1 here and in DeviceLinkThroughputLimitModeEnums. That is the opposite of
    /// EventNotificationEnums and ActionUnconditionalModeEnums, so these values cannot be read as
    /// booleans.
    /// </summary>
    public enum DeviceLinkHeartbeatModeEnums
    {
        On	        =0,	
        Off	        =1,	
        NUM_DEVICELINKHEARTBEATMODE =2	
    }
    
    public enum DeviceLinkThroughputLimitModeEnums
    {
        On	        =0,	
        Off	        =1,	
        NUM_DEVICELINKTHROUGHPUTLIMITMODE =2	
    }
    
    public enum DevicePowerSupplySelectorEnums
    {
        External	=0,	
        Poe	        =1,	
        NUM_DEVICEPOWERSUPPLYSELECTOR =2	
    }
    
    /// <summary>
    /// Little is 0 here but 1 in DeviceStreamChannelEndiannessEnums, where Big is 0; casting one
    /// into the other swaps the meaning.
    /// </summary>
    public enum DeviceRegistersEndiannessEnums
    {
        Little	    =0,	
        Big	        =1,	
        NUM_DEVICEREGISTERSENDIANNESS =2	
    }
    
    public enum DeviceScanTypeEnums
    {
        Areascan	=0,	
        NUM_DEVICESCANTYPE =1	
    }
    
    /// <summary>
    /// Mono is 0, the default; the two polarization entries are 3 and 4.
    /// </summary>
    public enum DeviceSensorChromaEnums
    {
        Mono	            =0,	
        RGB	            =1,	
        NIR	            =2,	
        PolarizationMono	=3,	
        PolarizationColor    =4,	
        NUM_DEVICESENSORCHROMA =5	
    }
    
    public enum DeviceSerialPortBaudRateEnums
    {
        Baud9600	=0,	
        Baud19200	=1,	
        Baud38400	=2,	
        Baud57600	=3,	
        Baud115200	=4,	
        Baud230400	=5,	
        Baud460800	=6,	
        Baud921600	=7,	
        NUM_DEVICESERIALPORTBAUDRATE =8	
    }
    
    public enum DeviceSerialPortSelectorEnums
    {
        CameraLink	        =0,	
        NUM_DEVICESERIALPORTSELECTOR =1	
    }
    
    public enum DeviceStreamChannelEndiannessEnums
    {
        Big	        =0,	
        Little	        =1,	
        NUM_DEVICESTREAMCHANNELENDIANNESS =2	
    }
    
    public enum DeviceStreamChannelTypeEnums
    {
        Transmitter	        =0,	
        Receiver	            =1,	
        NUM_DEVICESTREAMCHANNELTYPE =2	
    }
    
    /// <summary>
    /// GigEVision 0 through Custom 5 match DeviceTypeEnum name for name and value for value, so a
    /// cast between these two keeps the name.
    /// </summary>
    public enum DeviceTLTypeEnums
    {
        GigEVision    =0,	
        CameraLink    =1,	
        CameraLinkHS  =2,	
        CoaXPress     =3,	
        USB3Vision    =4,	
        Custom        =5,	
        NUM_DEVICETLTYPE =6	
    }
    
    /// <summary>
    /// Forty-five geometries run contiguously from Geometry_1X_1Y at 0 to Geometry_10X at 44, with
    /// the count at 45.
    /// </summary>
    public enum DeviceTapGeometryEnums
    {
        Geometry_1X_1Y	    =0,	
        Geometry_1X2_1Y	    =1,	
        Geometry_1X2_1Y2	    =2,	
        Geometry_2X_1Y	    =3,	
        Geometry_2X_1Y2Geometry_2XE_1Y	    =4,	
        Geometry_2XE_1Y2	    =5,	
        Geometry_2XM_1Y	    =6,	
        Geometry_2XM_1Y2	    =7,	
        Geometry_1X_1Y2	    =8,	
        Geometry_1X_2YE	    =9,	
        Geometry_1X3_1Y	    =10,	
        Geometry_3X_1Y	    =11,	
        Geometry_1X	        =12,	
        Geometry_1X2	        =13,	
        Geometry_2X	        =14,	
        Geometry_2XE	        =15,	
        Geometry_2XM	        =16,	
        Geometry_1X3	        =17,	
        Geometry_3X	        =18,	
        Geometry_1X4_1Y	    =19,	
        Geometry_4X_1Y	    =20,	
        Geometry_2X2_1Y	    =21,	
        Geometry_2X2E_1YGeometry_2X2M_1Y	    =22,	
        Geometry_1X2_2YE	    =23,	
        Geometry_2X_2YE	    =24,	
        Geometry_2XE_2YE	    =25,	
        Geometry_2XM_2YE	    =26,	
        Geometry_1X4	        =27,	
        Geometry_4X	        =28,	
        Geometry_2X2	        =29,	
        Geometry_2X2E	        =30,	
        Geometry_2X2M	        =31,	
        Geometry_1X8_1Y	    =32,	
        Geometry_8X_1Y	    =33,	
        Geometry_4X2_1Y	    =34,	
        Geometry_2X2E_2YE	    =35,	
        Geometry_1X8	        =36,	
        Geometry_8X	        =37,	
        Geometry_4X2	        =38,	
        Geometry_4X2E	        =39,	
        Geometry_4X2E_1Y	    =40,	
        Geometry_1X10_1Y	    =41,	
        Geometry_10X_1Y	    =42,	
        Geometry_1X10	        =43,	
        Geometry_10X	        =44,	
        NUM_DEVICETAPGEOMETRY =45	
    }
    
    public enum DeviceTemperatureSelectorEnums
    {
        Sensor	    =0,	
        Mainboard	=1,	
        NUM_DEVICETEMPERATURESELECTOR =2	
    }
    
    /// <summary>
    /// The names and values are the same as DeviceTLTypeEnums, but the count has no underscore.
    /// DeviceTypeEnums, one letter longer, is a different enum with Transmitter at 0.
    /// </summary>
    public enum DeviceTypeEnum
    {
        GigEVision	    =0,	
        CameraLink	    =1,	
        CameraLinkHS    =2,	
        CoaXPress	    =3,	
        USB3Vision	    =4,	
        Custom			=5,	
        NUMDEVICETYPE =6	
    }
    
    public enum DeviceTypeEnums
    {
        Transmitter	    =0,	
        Receiver	    =1,	
        Transceiver =2,	
        Peripheral	    =3,	
        NUM_DEVICETYPE =4	
    }
;


    /// <summary>
    /// There is no count member, so HIGH_PERFORMANCE at 3 is both the highest and the last value;
    /// NONE at 0 is the default.
    /// </summary>
    public enum DisparityProcessingMethod
    {
        NONE =0,	
        HIGH_DENSITY =1,	
        BALANCED =2,	
        HIGH_PERFORMANCE =3	
    }
;


    /// <summary>
    /// NormalOperatingMode is 0; the other six pair CXP3 and CXP6 with X1, X2 and X4, at values 1
    /// through 6.
    /// </summary>
    public enum ElectricalCompliancyTestEnums
    {
        NormalOperatingMode	    =0,	
        CXP3_X1	    =1,	
        CXP6_X1	    =2,	
        CXP3_X2	    =3,	
        CXP6_X2	    =4,	
        CXP3_X4	    =5,	
        CXP6_X4	    =6,	
        NUM_ELECTRICALCOMPLIANCYTEST =7	
    }
;


    public enum EncoderModeEnums
    {
        FourPhase	        =0,	
        HighResolution	    =1,	
        NUM_ENCODERMODE =2	
    }
    
    public enum EncoderOutputModeEnums
    {
        Off	            =0,	
        PositionUp	    =1,	
        PositionDown	=2,	
        DirectionUp	    =3,	
        DirectionDown	=4,	
        Motion	        =5,	
        NUM_ENCODEROUTPUTMODE =6	
    }
    
    /// <summary>
    /// The order is reversed from the other activation enums: RisingEdge is 0 and LevelLow 4,
    /// whereas CounterTriggerActivationEnums has LevelLow 0 and RisingEdge 3.
    /// </summary>
    public enum EncoderResetActivationEnums
    {
        RisingEdge	    =0,	
        FallingEdge	    =1,	
        AnyEdge	    =2,	
        LevelHigh	    =3,	
        LevelLow	    =4,	
        NUM_ENCODERRESETACTIVATION =5	
    }
    
    /// <summary>
    /// From Line0 at 9 onward, sources come in groups of three, for example Counter0Start 12,
    /// Counter1Start 13, Counter2Start 14. These values do not line up with
    /// AcquisitionTriggerSourceEnums, where Counter0Start is 10.
    /// </summary>
    public enum EncoderResetSourceEnums
    {
        Off	                    =0,	
        AcquisitionTrigger	    =1,	
        AcquisitionStart	    =2,	
        AcquisitionEnd	    =3,	
        FrameTrigger	    =4,	
        FrameStart	    =5,	
        FrameEnd	            =6,	
        ExposureStart	    =7,	
        ExposureEnd	    =8,	
        Line0	            =9,	
        Line1	            =10,	
        Line2	            =11,	
        Counter0Start	    =12,	
        Counter1Start	    =13,	
        Counter2Start	    =14,	
        Counter0End	    =15,	
        Counter1End	    =16,	
        Counter2End	    =17,	
        Timer0Start	    =18,	
        Timer1Start	    =19,	
        Timer2Start	    =20,	
        Timer0End	    =21,	
        Timer1End	    =22,	
        Timer2End	    =23,	
        UserOutput0	    =24,	
        UserOutput1	    =25,	
        UserOutput2	    =26,	
        SoftwareSignal0   =27,	
        SoftwareSignal1   =28,	
        SoftwareSignal2   =29,	
        Action0	    =30,	
        Action1	    =31,	
        Action2	    =32,	
        LinkTrigger0	    =33,	
        LinkTrigger1	    =34,	
        LinkTrigger2	    =35,	
        NUM_ENCODERRESETSOURCE =36	
    }
    
    /// <summary>
    /// Encoder0 to Encoder2 are 0 to 2, the same three-per-group pattern used in
    /// EncoderResetSourceEnums.
    /// </summary>
    public enum EncoderSelectorEnums
    {
        Encoder0	    =0,	
        Encoder1	    =1,	
        Encoder2	    =2,	
        NUM_ENCODERSELECTOR =3	
    }
    
    /// <summary>
    /// Off is 0, so each line member's value is its digit plus one (Line2 is 3).
    /// EncoderSourceBEnums uses identical numbering.
    /// </summary>
    public enum EncoderSourceAEnums
    {
        Off	    =0,	
        Line0	=1,	
        Line1	=2,	
        Line2	=3,	
        NUM_ENCODERSOURCEA =4	
    }
    
    public enum EncoderSourceBEnums
    {
        Off	    =0,	
        Line0	=1,	
        Line1	=2,	
        Line2	=3,	
        NUM_ENCODERSOURCEB =4	
    }
    
    /// <summary>
    /// EncoderUp is 0 and therefore the default, not EncoderIdle, which is 2.
    /// </summary>
    public enum EncoderStatusEnums
    {
        EncoderUp	    =0,	
        EncoderDown	=1,	
        EncoderIdle	=2,	
        EncoderStatic	=3,	
        NUM_ENCODERSTATUS =4	
    }
;


    /// <summary>
    /// There is no count member. SPINNAKER_ERR_SUCCESS alone is 0 and every other member is
    /// negative, so a sign test separates success from failure.
    /// </summary>
    public enum Error
    {
        SPINNAKER_ERR_SUCCESS =0,
        /// <summary>
        /// General errors run from -1001 to -1022 in steps of one, each later entry one more
        /// negative.
        /// </summary>
        SPINNAKER_ERR_ERROR                            =-1001,
        SPINNAKER_ERR_NOT_INITIALIZED                    =-1002,
        SPINNAKER_ERR_NOT_IMPLEMENTED                    =-1003,
        SPINNAKER_ERR_RESOURCE_IN_USE                    =-1004,
        SPINNAKER_ERR_ACCESS_DENIED                    =-1005,
        SPINNAKER_ERR_INVALID_HANDLE                    =-1006,
        SPINNAKER_ERR_INVALID_ID                        =-1007,
        SPINNAKER_ERR_NO_DATA                            =-1008,
        SPINNAKER_ERR_INVALID_PARAMETER                =-1009,
        SPINNAKER_ERR_IO                           =-1010,
        SPINNAKER_ERR_TIMEOUT                            =-1011,
        SPINNAKER_ERR_ABORT                            =-1012,
        SPINNAKER_ERR_INVALID_BUFFER                    =-1013,
        SPINNAKER_ERR_NOT_AVAILABLE                    =-1014,
        SPINNAKER_ERR_INVALID_ADDRESS                    =-1015,
        SPINNAKER_ERR_BUFFER_TOO_SMALL                    =-1016,
        SPINNAKER_ERR_INVALID_INDEX                    =-1017,
        SPINNAKER_ERR_PARSING_CHUNK_DATA                    =-1018,
        SPINNAKER_ERR_INVALID_VALUE                    =-1019,
        SPINNAKER_ERR_RESOURCE_EXHAUSTED                =-1020,
        SPINNAKER_ERR_OUT_OF_MEMORY                    =-1021,
        SPINNAKER_ERR_BUSY                         =-1022,


        /// <summary>
        /// These errors occupy -2001 to -2009, so the thousands digit of the magnitude identifies
        /// this group.
        /// </summary>
        SPINNAKER_ERR_GENICAM_INVALID_ARGUMENT        =-2001,
        SPINNAKER_ERR_GENICAM_OUT_OF_RANGE            =-2002,
        SPINNAKER_ERR_GENICAM_PROPERTY                =-2003,
        SPINNAKER_ERR_GENICAM_RUN_TIME                =-2004,
        SPINNAKER_ERR_GENICAM_LOGICAL                    =-2005,
        SPINNAKER_ERR_GENICAM_ACCESS                    =-2006,
        SPINNAKER_ERR_GENICAM_TIMEOUT                    =-2007,
        SPINNAKER_ERR_GENICAM_DYNAMIC_CAST            =-2008,
        SPINNAKER_ERR_GENICAM_GENERIC                 =-2009,


        /// <summary>
        /// Image errors start at -3001. The hundreds digit splits the -3000 range further: GPU
        /// errors sit at -3100 and stereo errors at -3200, so -3101 is
        /// SPINNAKER_ERR_GPU_NOT_SUPPORTED, not an image error.
        /// </summary>
        SPINNAKER_ERR_IM_CONVERT =-3001,
        SPINNAKER_ERR_IM_COPY =-3002,
        SPINNAKER_ERR_IM_MALLOC =-3003,
        SPINNAKER_ERR_IM_NOT_SUPPORTED =-3004,
        SPINNAKER_ERR_IM_HISTOGRAM_RANGE =-3005,
        SPINNAKER_ERR_IM_HISTOGRAM_MEAN =-3006,
        SPINNAKER_ERR_IM_MIN_MAX =-3007,
        SPINNAKER_ERR_IM_COLOR_CONVERSION =-3008,
        SPINNAKER_ERR_IM_DECOMPRESSION =-3009,
        SPINNAKER_ERR_IM_INVALID_IMAGE_TYPE =-3010,


        SPINNAKER_ERR_GPU_DECOMPRESSION =-3100,
        SPINNAKER_ERR_GPU_NOT_SUPPORTED =-3101,


        SPINNAKER_ERR_STEREO_INVALID_PIXEL_FORMAT =-3200,
        SPINNAKER_ERR_STEREO_RESOLUTION_MISMATCH =-3201,
        SPINNAKER_ERR_STEREO_INVALID_FILENAME =-3202,
        SPINNAKER_ERR_STEREO_INVALID_PLY_FILE =-3203,
        SPINNAKER_ERR_STEREO_MALLOC =-3204,
        SPINNAKER_ERR_STEREO_SPECKLE_FILTER =-3205,


        /// <summary>
        /// SPINNAKER_ERR_CUSTOM_ID sits at -10000, below every other code.
        /// </summary>
        SPINNAKER_ERR_CUSTOM_ID =-10000
    }
;


    public enum EventNotificationEnums
    {
        Off	    =0,	
        On	    =1,	
        NUM_EVENTNOTIFICATION =2	
    }
    
    /// <summary>
    /// This Error member is always written EventSelectorEnums.Error, so it does not clash with the
    /// Error enum type above.
    /// </summary>
    public enum EventSelectorEnums
    {
        Error	            =0,	
        ExposureEnd	    =1,	
        SerialPortReceive	=2,	
        NUM_EVENTSELECTOR =3	
    }
;


    public enum ExposureAutoEnums
    {
        Off	        =0,	
        Once	        =1,	
        Continuous	=2,	
        NUM_EXPOSUREAUTO =3	
    }
    
    public enum ExposureModeEnums
    {
        Timed	        =0,	
        TriggerWidth	=1,	
        NUM_EXPOSUREMODE =2	
    }
    
    /// <summary>
    /// Common is 0 both here and in ExposureTimeSelectorEnums, so a default value of either reads
    /// as Common.
    /// </summary>
    public enum ExposureTimeModeEnums
    {
        Common	    =0,	
        Individual	=1,	
        NUM_EXPOSURETIMEMODE =2	
    }
    
    /// <summary>
    /// Eleven selectors run from Common 0 to Stage2 10, with the count at 11.
    /// </summary>
    public enum ExposureTimeSelectorEnums
    {
        Common	        =0,	
        Red	        =1,	
        Green	        =2,	
        Blue	        =3,	
        Cyan	        =4,	
        Magenta	    =5,	
        Yellow	    =6,	
        Infrared	    =7,	
        Ultraviolet	=8,	
        Stage1        =9,	
        Stage2        =10,	
        NUM_EXPOSURETIMESELECTOR =11	
    }
;


    /// <summary>
    /// Output_V3_3 is 0 and the default; OutputAdjustable is 2.
    /// </summary>
    public enum ExternalVoltageSelectorEnums
    {
        Output_V3_3	=0,	
        Output_V5_0	=1,	
        OutputAdjustable=2,	
        NUM_EXTERNALVOLTAGESELECTOR =3	
    }
;


    /// <summary>
    /// NotSupported is 0, Disabled 1 and Enabled 2, and the count member is 3.
    /// </summary>
    public enum VALVOBEXFilterDriverStatusEnum
    {
        NotSupported	                =0,	
        Disabled	                =1,	
        Enabled	                =2,	
        NUMFLIRFILTERDRIVERSTATUS=3	
    }
;


    /// <summary>
    /// No_Fan is 0, so an unset fan type reads as No_Fan.
    /// </summary>
    public enum FanTypeEnums
    {
        No_Fan	    =0,	
        PWM_Fan	    =1,	
        Non_PWM_Fan	=2,	
        NUM_FANTYPE =3	
    }
;


    public enum FfcModeEnums
    {
        Factory	    =0,	
        User	        =1,	
        Calibration	=2,	
        NUM_FFCMODE =3	
    }
;


    public enum FileOpenModeEnums
    {
        Read	        =0,	
        Write	        =1,	
        ReadWrite	=2,	
        NUM_FILEOPENMODE =3	
    }
    
    /// <summary>
    /// Read is 2 here but 0 in FileOpenModeEnums, and Write is 3 versus 1, so the two enums cannot
    /// be cast into each other.
    /// </summary>
    public enum FileOperationSelectorEnums
    {
        Open	        =0,	
        Close	        =1,	
        Read	        =2,	
        Write	        =3,	
        Delete	        =4,	
        NUM_FILEOPERATIONSELECTOR =5	
    }
    
    public enum FileOperationStatusEnums
    {
        Success	    =0,	
        Failure	    =1,	
        Overflow	    =2,	
        NUM_FILEOPERATIONSTATUS =3	
    }
    
    /// <summary>
    /// Eight files run from UserSetDefault 0 to StereoCalibrationFile 7, with the count at 8.
    /// </summary>
    public enum FileSelectorEnums
    {
        UserSetDefault	    =0,	
        UserSet0	        =1,	
        UserSet1	        =2,	
        UserFile1	        =3,	
        SerialPort0	    =4,	
        UserShadingCoeff1=5,	
        UserShadingCoeff2=6,	
        StereoCalibrationFile	=7,	
        NUM_FILESELECTOR =8	
    }
;


    /// <summary>
    /// ActiveLow is 0 and the default.
    /// </summary>
    public enum FlashStrobeActiveStateEnums
    {
        ActiveLow	    =0,	
        ActiveHigh	=1,	
        NUM_FLASHSTROBEACTIVESTATE =2	
    }
    
    public enum FlashStrobeModeEnums
    {
        Disabled	    =0,	
        Automatic	=1,	
        Programmed	=2,	
        NUM_FLASHSTROBEMODE =3	
    }
;


    /// <summary>
    /// This enum and GenICamXMLLocationEnum both use Device 0 and Host 1, and both counts drop the
    /// underscore.
    /// </summary>
    public enum GUIXMLLocationEnum
    {
        Device		=0,	
        Host		=1,	
        NUMGUIXMLLOCATION =2	
    }
;


    public enum GainAutoBalanceEnums
    {
        Off	        =0,	
        Once	        =1,	
        Continuous	=2,	
        NUM_GAINAUTOBALANCE =3	
    }
    
    public enum GainAutoEnums
    {
        Off	        =0,	
        Once	        =1,	
        Continuous	=2,	
        NUM_GAINAUTO =3	
    }
    
    public enum GainConversionEnums
    {
        LCG	    =0,	
        HCG	    =1,	
        NUM_GAINCONVERSION =2	
    }
    
    public enum GainModeEnums
    {
        MaximumFullWell	    =0,	
        HighFullWell	        =1,	
        MaximumDynamicRange	=2,	
        HighSensitivity	    =3,	
        NUM_GAINMODE =4	
    }
    
    public enum GainSelectorEnums
    {
        All	    =0,	
        NUM_GAINSELECTOR =1	
    }
;


    public enum GenICamXMLLocationEnum
    {
        Device		=0,	
        Host		=1,	
        NUMGENICAMXMLLOCATION =2	
    }
;


    /// <summary>
    /// The three access levels and their values match GevCCPEnums, with prefixed names. A cast
    /// between the two keeps the level: OpenAccess 0, ExclusiveAccess 1, ControlAccess 2.
    /// </summary>
    public enum GevCCPEnum
    {
        EnumEntry_GevCCP_OpenAccess		    =0,	
        EnumEntry_GevCCP_ExclusiveAccess	    =1,	
        EnumEntry_GevCCP_ControlAccess		=2,	
        NUMGEVCCP					=3	
    }
    
    public enum GevCCPEnums
    {
        OpenAccess	    =0,	
        ExclusiveAccess	=1,	
        ControlAccess	=2,	
        NUM_GEVCCP =3	
    }
    
    public enum GevCurrentPhysicalLinkConfigurationEnums
    {
        SingleLink	    =0,	
        MultiLink	    =1,	
        StaticLAG	    =2,	
        DynamicLAG	=3,	
        NUM_GEVCURRENTPHYSICALLINKCONFIGURATION =4	
    }
    
    public enum GevGVCPExtendedStatusCodesSelectorEnums
    {
        Version1_1	    =0,	
        Version2_0	    =1,	
        NUM_GEVGVCPEXTENDEDSTATUSCODESSELECTOR =2	
    }
    
    public enum GevGVSPExtendedIDModeEnums
    {
        Off	    =0,	
        On	    =1,	
        NUM_GEVGVSPEXTENDEDIDMODE =2	
    }
    
    /// <summary>
    /// Unknown is the only member, so any value other than 0 is outside the named set.
    /// </summary>
    public enum GevIEEE1588ClockAccuracyEnums
    {
        Unknown	=0,	
        NUM_GEVIEEE1588CLOCKACCURACY =1	
    }
    
    public enum GevIEEE1588ModeEnums
    {
        Auto	    =0,	
        SlaveOnly	=1,	
        NUM_GEVIEEE1588MODE =2	
    }
    
    /// <summary>
    /// This enum and GevIEEE1588StatusLatchedEnums share nine states numbered identically,
    /// Initializing 0 through Slave 8, so either casts to the other.
    /// </summary>
    public enum GevIEEE1588StatusEnums
    {
        Initializing	=0,	
        Faulty	    =1,	
        Disabled	    =2,	
        Listening	=3,	
        PreMaster	=4,	
        Master	    =5,	
        Passive	    =6,	
        Uncalibrated	=7,	
        Slave	        =8,	
        NUM_GEVIEEE1588STATUS =9	
    }
    
    public enum GevIEEE1588StatusLatchedEnums
    {
        Initializing	=0,	
        Faulty	    =1,	
        Disabled	    =2,	
        Listening	=3,	
        PreMaster	=4,	
        Master	    =5,	
        Passive	    =6,	
        Uncalibrated	=7,	
        Slave	        =8,	
        NUM_GEVIEEE1588STATUSLATCHED =9	
    }
    
    /// <summary>
    /// None is 0, and the four configuration entries follow at 1 to 4.
    /// </summary>
    public enum GevIPConfigurationStatusEnums
    {
        None	        =0,	
        PersistentIP	=1,	
        DHCP	        =2,	
        LLA	        =3,	
        ForceIP	    =4,	
        NUM_GEVIPCONFIGURATIONSTATUS =5	
    }
    
    public enum GevPhysicalLinkConfigurationEnums
    {
        SingleLink	    =0,	
        MultiLink	    =1,	
        StaticLAG	    =2,	
        DynamicLAG	=3,	
        NUM_GEVPHYSICALLINKCONFIGURATION =4	
    }
    
    public enum GevSCPDirectionEnums
    {
        Transmitter	    =0,	
        Receiver	    =1,	
        NUM_GEVSCPDIRECTION =2	
    }
    
    /// <summary>
    /// Twenty-three options run from CommandsConcatenation 0 to StreamChannelSourceSocket 22, with
    /// the count at 23.
    /// </summary>
    public enum GevSupportedOptionSelectorEnums
    {
        CommandsConcatenation			=0,	
        WriteMem						=1,	
        PacketResend					=2,	
        Event						=3,	
        EventData						=4,	
        PendingAck					=5,	
        Action						=6,	
        ExtendedStatusCodesVersion2_0	=7,	
        ExtendedStatusCodes			=8,	
        DiscoveryAckDelayWritable		=9,	
        DiscoveryAckDelay				=10,	
        TestData						=11,	
        ManifestTable					=12,	
        CCPApplicationSocket			=13,	
        LinkSpeed						=14,	
        HeartbeatDisable				=15,	
        SerialNumber					=16,	
        UserDefinedName				=17,	
        IPConfigurationPersistentIP	=18,	
        IPConfigurationDHCP			=19,	
        IPConfigurationLLA				=20,	
        MessageChannelSourceSocket		=21,	
        StreamChannelSourceSocket		=22,	
        NUM_GEVSUPPORTEDOPTIONSELECTOR =23	
    }
;

    /// <summary>
    /// Only the first value is explicit. The rest count up from it: BLUE 2, CYAN 3, GREEN 4, YELLOW
    /// 5, RED 6, WHITE 7. No member is 0, so default(HeatmapColor) is an unnamed value, and there
    /// is no count member.
    /// </summary>
    public enum HeatmapColor
{
    HEATMAP_BLACK = 1,
    HEATMAP_BLUE,
    HEATMAP_CYAN,
    HEATMAP_GREEN,
    HEATMAP_YELLOW,
    HEATMAP_RED,
    HEATMAP_WHITE
}

}
