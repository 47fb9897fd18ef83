namespace SpinnakerNET
{
    /// <summary>
    /// Auto generated Enumerations for User Set Feature Selector Feature Node
    /// </summary>
    public enum UserSetFeatureSelectorEnums
    {
        /// User Set Feature Selector is AasRoiEnableAe
        AasRoiEnableAe,

        /// User Set Feature Selector is AasRoiEnableAwb
        AasRoiEnableAwb,

        /// User Set Feature Selector is AasRoiHeightAe
        AasRoiHeightAe,

        /// User Set Feature Selector is AasRoiHeightAwb
        AasRoiHeightAwb,

        /// User Set Feature Selector is AasRoiOffsetXAe
        AasRoiOffsetXAe,

        /// User Set Feature Selector is AasRoiOffsetXAwb
        AasRoiOffsetXAwb,

        /// User Set Feature Selector is AasRoiOffsetYAe
        AasRoiOffsetYAe,

        /// User Set Feature Selector is AasRoiOffsetYAwb
        AasRoiOffsetYAwb,

        /// User Set Feature Selector is AasRoiWidthAe
        AasRoiWidthAe,

        /// User Set Feature Selector is AasRoiWidthAwb
        AasRoiWidthAwb,

        /// User Set Feature Selector is AcquisitionBurstFrameCount
        AcquisitionBurstFrameCount,

        /// User Set Feature Selector is AcquisitionFrameCount
        AcquisitionFrameCount,

        /// User Set Feature Selector is AcquisitionFrameRate
        AcquisitionFrameRate,

        /// User Set Feature Selector is AcquisitionFrameRateEnable
        AcquisitionFrameRateEnable,

        /// User Set Feature Selector is AcquisitionLineRate
        AcquisitionLineRate,

        /// User Set Feature Selector is AcquisitionMode
        AcquisitionMode,

        /// User Set Feature Selector is AdcBitDepth
        AdcBitDepth,

        /// User Set Feature Selector is AutoExposureControlLoopDamping
        AutoExposureControlLoopDamping,

        /// User Set Feature Selector is AutoExposureControlPriority
        AutoExposureControlPriority,

        /// User Set Feature Selector is AutoExposureEVCompensation
        AutoExposureEVCompensation,

        /// User Set Feature Selector is AutoExposureExposureTimeLowerLimit
        AutoExposureExposureTimeLowerLimit,

        /// User Set Feature Selector is AutoExposureExposureTimeUpperLimit
        AutoExposureExposureTimeUpperLimit,

        /// User Set Feature Selector is AutoExposureGainLowerLimit
        AutoExposureGainLowerLimit,

        /// User Set Feature Selector is AutoExposureGainUpperLimit
        AutoExposureGainUpperLimit,

        /// User Set Feature Selector is AutoExposureGreyValueLowerLimit
        AutoExposureGreyValueLowerLimit,

        /// User Set Feature Selector is AutoExposureGreyValueUpperLimit
        AutoExposureGreyValueUpperLimit,

        /// User Set Feature Selector is AutoExposureLightingMode
        AutoExposureLightingMode,

        /// User Set Feature Selector is AutoExposureMeteringMode
        AutoExposureMeteringMode,

        /// User Set Feature Selector is AutoExposureTargetGreyValue
        AutoExposureTargetGreyValue,

        /// User Set Feature Selector is AutoExposureTargetGreyValueAuto
        AutoExposureTargetGreyValueAuto,

        /// User Set Feature Selector is BalanceRatioBlue
        BalanceRatioBlue,

        /// User Set Feature Selector is BalanceRatioRed
        BalanceRatioRed,

        /// User Set Feature Selector is BalanceWhiteAuto
        BalanceWhiteAuto,

        /// User Set Feature Selector is BalanceWhiteAutoDamping
        BalanceWhiteAutoDamping,

        /// User Set Feature Selector is BalanceWhiteAutoLowerLimit
        BalanceWhiteAutoLowerLimit,

        /// User Set Feature Selector is BalanceWhiteAutoProfile
        BalanceWhiteAutoProfile,

        /// User Set Feature Selector is BalanceWhiteAutoUpperLimit
        BalanceWhiteAutoUpperLimit,

        /// User Set Feature Selector is BinningHorizontalAll
        BinningHorizontalAll,

        /// User Set Feature Selector is BinningHorizontalMode
        BinningHorizontalMode,

        /// User Set Feature Selector is BinningVerticalAll
        BinningVerticalAll,

        /// User Set Feature Selector is BinningVerticalMode
        BinningVerticalMode,

        /// User Set Feature Selector is BlackLevelAll
        BlackLevelAll,

        /// User Set Feature Selector is ChunkEnableAll
        ChunkEnableAll,

        /// User Set Feature Selector is ChunkModeActive
        ChunkModeActive,

        /// User Set Feature Selector is ColorTransformationEnable
        ColorTransformationEnable,

        /// User Set Feature Selector is CounterDelayCounter0
        CounterDelayCounter0,

        /// User Set Feature Selector is CounterDelayCounter1
        CounterDelayCounter1,

        /// User Set Feature Selector is CounterDurationCounter0
        CounterDurationCounter0,

        /// User Set Feature Selector is CounterDurationCounter1
        CounterDurationCounter1,

        /// User Set Feature Selector is CounterEventActivationCounter0
        CounterEventActivationCounter0,

        /// User Set Feature Selector is CounterEventActivationCounter1
        CounterEventActivationCounter1,

        /// User Set Feature Selector is CounterEventSourceCounter0
        CounterEventSourceCounter0,

        /// User Set Feature Selector is CounterEventSourceCounter1
        CounterEventSourceCounter1,

        /// User Set Feature Selector is CounterResetActivationCounter0
        CounterResetActivationCounter0,

        /// User Set Feature Selector is CounterResetActivationCounter1
        CounterResetActivationCounter1,

        /// User Set Feature Selector is CounterResetSourceCounter0
        CounterResetSourceCounter0,

        /// User Set Feature Selector is CounterResetSourceCounter1
        CounterResetSourceCounter1,

        /// User Set Feature Selector is CounterTriggerActivationCounter0
        CounterTriggerActivationCounter0,

        /// User Set Feature Selector is CounterTriggerActivationCounter1
        CounterTriggerActivationCounter1,

        /// User Set Feature Selector is CounterTriggerSourceCounter0
        CounterTriggerSourceCounter0,

        /// User Set Feature Selector is CounterTriggerSourceCounter1
        CounterTriggerSourceCounter1,

        /// User Set Feature Selector is DecimationHorizontalAll
        DecimationHorizontalAll,

        /// User Set Feature Selector is DecimationVerticalAll
        DecimationVerticalAll,

        /// User Set Feature Selector is DefectCorrectStaticEnable
        DefectCorrectStaticEnable,

        /// User Set Feature Selector is DefectCorrectionMode
        DefectCorrectionMode,

        /// User Set Feature Selector is DeviceIndicatorMode
        DeviceIndicatorMode,

        /// User Set Feature Selector is DeviceLinkBandwidthReserve
        DeviceLinkBandwidthReserve,

        /// User Set Feature Selector is DeviceLinkThroughputLimit
        DeviceLinkThroughputLimit,

        /// User Set Feature Selector is EvCompensationRaw
        EvCompensationRaw,

        /// User Set Feature Selector is EventNotificationError
        EventNotificationError,

        /// User Set Feature Selector is EventNotificationExposureEnd
        EventNotificationExposureEnd,

        /// User Set Feature Selector is EventNotificationSerialPortReceive
        EventNotificationSerialPortReceive,

        /// User Set Feature Selector is ExposureActiveMode
        ExposureActiveMode,

        /// User Set Feature Selector is ExposureAuto
        ExposureAuto,

        /// User Set Feature Selector is ExposureMode
        ExposureMode,

        /// User Set Feature Selector is ExposureTime
        ExposureTime,

        /// User Set Feature Selector is FfcEnable
        FfcEnable,

        /// User Set Feature Selector is FfcMode
        FfcMode,

        /// User Set Feature Selector is GainAll
        GainAll,

        /// User Set Feature Selector is GainAuto
        GainAuto,

        /// User Set Feature Selector is Gamma
        Gamma,

        /// User Set Feature Selector is GammaEnable
        GammaEnable,

        /// User Set Feature Selector is Height
        Height,

        /// User Set Feature Selector is IspEnable
        IspEnable,

        /// User Set Feature Selector is LUTEnable
        LUTEnable,

        /// User Set Feature Selector is LineFilterWidthLine0Debounce
        LineFilterWidthLine0Debounce,

        /// User Set Feature Selector is LineFilterWidthLine0Deglitch
        LineFilterWidthLine0Deglitch,

        /// User Set Feature Selector is LineFilterWidthLine1Debounce
        LineFilterWidthLine1Debounce,

        /// User Set Feature Selector is LineFilterWidthLine1Deglitch
        LineFilterWidthLine1Deglitch,

        /// User Set Feature Selector is LineFilterWidthLine2Debounce
        LineFilterWidthLine2Debounce,

        /// User Set Feature Selector is LineFilterWidthLine2Deglitch
        LineFilterWidthLine2Deglitch,

        /// User Set Feature Selector is LineFilterWidthLine3Debounce
        LineFilterWidthLine3Debounce,

        /// User Set Feature Selector is LineFilterWidthLine3Deglitch
        LineFilterWidthLine3Deglitch,

        /// User Set Feature Selector is LineInverterLine0
        LineInverterLine0,

        /// User Set Feature Selector is LineInverterLine1
        LineInverterLine1,

        /// User Set Feature Selector is LineInverterLine2
        LineInverterLine2,

        /// User Set Feature Selector is LineInverterLine3
        LineInverterLine3,

        /// User Set Feature Selector is LineModeLine0
        LineModeLine0,

        /// User Set Feature Selector is LineModeLine1
        LineModeLine1,

        /// User Set Feature Selector is LineModeLine2
        LineModeLine2,

        /// User Set Feature Selector is LineModeLine3
        LineModeLine3,

        /// User Set Feature Selector is LineSourceLine0
        LineSourceLine0,

        /// User Set Feature Selector is LineSourceLine1
        LineSourceLine1,

        /// User Set Feature Selector is LineSourceLine2
        LineSourceLine2,

        /// User Set Feature Selector is LineSourceLine3
        LineSourceLine3,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock0Input0
        LogicBlockLUTInputActivationLogicBlock0Input0,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock0Input1
        LogicBlockLUTInputActivationLogicBlock0Input1,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock0Input2
        LogicBlockLUTInputActivationLogicBlock0Input2,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock0Input3
        LogicBlockLUTInputActivationLogicBlock0Input3,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock1Input0
        LogicBlockLUTInputActivationLogicBlock1Input0,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock1Input1
        LogicBlockLUTInputActivationLogicBlock1Input1,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock1Input2
        LogicBlockLUTInputActivationLogicBlock1Input2,

        /// User Set Feature Selector is LogicBlockLUTInputActivationLogicBlock1Input3
        LogicBlockLUTInputActivationLogicBlock1Input3,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock0Input0
        LogicBlockLUTInputSourceLogicBlock0Input0,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock0Input1
        LogicBlockLUTInputSourceLogicBlock0Input1,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock0Input2
        LogicBlockLUTInputSourceLogicBlock0Input2,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock0Input3
        LogicBlockLUTInputSourceLogicBlock0Input3,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock1Input0
        LogicBlockLUTInputSourceLogicBlock1Input0,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock1Input1
        LogicBlockLUTInputSourceLogicBlock1Input1,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock1Input2
        LogicBlockLUTInputSourceLogicBlock1Input2,

        /// User Set Feature Selector is LogicBlockLUTInputSourceLogicBlock1Input3
        LogicBlockLUTInputSourceLogicBlock1Input3,

        /// User Set Feature Selector is LogicBlockLUTOutputValueAllLogicBlock0Enable
        LogicBlockLUTOutputValueAllLogicBlock0Enable,

        /// User Set Feature Selector is LogicBlockLUTOutputValueAllLogicBlock0Value
        LogicBlockLUTOutputValueAllLogicBlock0Value,

        /// User Set Feature Selector is LogicBlockLUTOutputValueAllLogicBlock1Enable
        LogicBlockLUTOutputValueAllLogicBlock1Enable,

        /// User Set Feature Selector is LogicBlockLUTOutputValueAllLogicBlock1Value
        LogicBlockLUTOutputValueAllLogicBlock1Value,

        /// User Set Feature Selector is OffsetX
        OffsetX,

        /// User Set Feature Selector is OffsetY
        OffsetY,

        /// User Set Feature Selector is PixelFormat
        PixelFormat,

        /// User Set Feature Selector is ReverseX
        ReverseX,

        /// User Set Feature Selector is ReverseY
        ReverseY,

        /// User Set Feature Selector is RgbTransformLightSource
        RgbTransformLightSource,

        /// User Set Feature Selector is Saturation
        Saturation,

        /// User Set Feature Selector is SaturationEnable
        SaturationEnable,

        /// User Set Feature Selector is SensorShutterMode
        SensorShutterMode,

        /// User Set Feature Selector is SerialPortBaudRateSerialPort0
        SerialPortBaudRateSerialPort0,

        /// User Set Feature Selector is SerialPortDataBitsSerialPort0
        SerialPortDataBitsSerialPort0,

        /// User Set Feature Selector is SerialPortParitySerialPort0
        SerialPortParitySerialPort0,

        /// User Set Feature Selector is SerialPortSourceSerialPort0
        SerialPortSourceSerialPort0,

        /// User Set Feature Selector is SerialPortStopBitsSerialPort0
        SerialPortStopBitsSerialPort0,

        /// User Set Feature Selector is Sharpening
        Sharpening,

        /// User Set Feature Selector is SharpeningAuto
        SharpeningAuto,

        /// User Set Feature Selector is SharpeningEnable
        SharpeningEnable,

        /// User Set Feature Selector is SharpeningThreshold
        SharpeningThreshold,

        /// User Set Feature Selector is TestPatternPipelineStart
        TestPatternPipelineStart,

        /// User Set Feature Selector is TestPatternSensor
        TestPatternSensor,

        /// User Set Feature Selector is TransferBlockCount
        TransferBlockCount,

        /// User Set Feature Selector is TransferControlMode
        TransferControlMode,

        /// User Set Feature Selector is TransferOperationMode
        TransferOperationMode,

        /// User Set Feature Selector is TriggerActivationAcquisitionStart
        TriggerActivationAcquisitionStart,

        /// User Set Feature Selector is TriggerActivationFrameBurstStart
        TriggerActivationFrameBurstStart,

        /// User Set Feature Selector is TriggerActivationFrameStart
        TriggerActivationFrameStart,

        /// User Set Feature Selector is TriggerDelayAcquisitionStart
        TriggerDelayAcquisitionStart,

        /// User Set Feature Selector is TriggerDelayFrameBurstStart
        TriggerDelayFrameBurstStart,

        /// User Set Feature Selector is TriggerDelayFrameStart
        TriggerDelayFrameStart,

        /// User Set Feature Selector is TriggerModeAcquisitionStart
        TriggerModeAcquisitionStart,

        /// User Set Feature Selector is TriggerModeFrameBurstStart
        TriggerModeFrameBurstStart,

        /// User Set Feature Selector is TriggerModeFrameStart
        TriggerModeFrameStart,

        /// User Set Feature Selector is TriggerOverlapAcquisitionStart
        TriggerOverlapAcquisitionStart,

        /// User Set Feature Selector is TriggerOverlapFrameBurstStart
        TriggerOverlapFrameBurstStart,

        /// User Set Feature Selector is TriggerOverlapFrameStart
        TriggerOverlapFrameStart,

        /// User Set Feature Selector is TriggerSourceAcquisitionStart
        TriggerSourceAcquisitionStart,

        /// User Set Feature Selector is TriggerSourceFrameBurstStart
        TriggerSourceFrameBurstStart,

        /// User Set Feature Selector is TriggerSourceFrameStart
        TriggerSourceFrameStart,

        /// User Set Feature Selector is UserOutputValueAll
        UserOutputValueAll,

        /// User Set Feature Selector is V3_3EnableLine0
        V3_3EnableLine0,

        /// User Set Feature Selector is V3_3EnableLine1
        V3_3EnableLine1,

        /// User Set Feature Selector is V3_3EnableLine2
        V3_3EnableLine2,

        /// User Set Feature Selector is V3_3EnableLine3
        V3_3EnableLine3,

        /// User Set Feature Selector is Width
        Width,

        /// Number of User Set Feature Selector in the enumeration
        NUM_USERSETFEATURESELECTOR
    }
}
