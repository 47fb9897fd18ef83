/*
 * Exposes a camera's acquisition, trigger, action, analog, auto-algorithm, chunk, colour, counter,
 * defect-correction and device-information controls as virtual properties. Each property reads and
 * writes one backing field holding a GenApi node (Float, Integer, Enumeration, BoolNode, Command
 * or StringNode). Teardown is also handled here: DeInit defers to DeInitBase, and
 * GetNativeCameraPtr hands out the raw native camera pointer. None of the accessors validate, lock
 * or talk to the device. Getting a property returns the stored node, and setting one only swaps
 * which node this object holds, so reading or changing the camera itself goes through the returned
 * node. Because every member is virtual, a subclass can replace any accessor.
 */
namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        /// <summary>
        /// Virtual so a subclass can add its own teardown around the base work; an override that
        /// never calls base.DeInit() skips DeInitBase, which is the only thing this method does.
        /// </summary>
        public virtual void DeInit()
        {
            DeInitBase();
        }

        /// <summary>
        /// Returns the pointer field itself rather than a copy of the native object it points to,
        /// so anything done through it acts on the same native camera this wrapper uses. Callers
        /// need an unsafe context. Nothing here checks the pointer first, so callers get whatever
        /// the field holds at the moment of the call.
        /// </summary>
        unsafe public virtual Spinnaker.CameraPtr* GetNativeCameraPtr()
        {
            return m_pNativeCameraPtr;
        }

        #region GetAndSetProperties

        /// <summary>
        /// Like every property that follows, the getter hands back whatever node the backing field
        /// holds and the setter only reassigns that field. Assigning here does not send a line rate
        /// to the camera; it changes which node later reads of this property return. To read or
        /// change the camera's rate, act on the returned node.
        /// </summary>
        public virtual GenApi.Float AcquisitionLineRate 
        {
            get { return fAcquisitionLineRate; } 
            set { fAcquisitionLineRate = value;} 
        }
        
        /// <summary>
        /// A Command node holds an action to run on the device; reading this property only returns
        /// the node and starts nothing. Acquisition begins when the command on the returned node is
        /// executed.
        /// </summary>
        public virtual GenApi.Command AcquisitionStart 
        {
            get { return cAcquisitionStart; } 
            set { cAcquisitionStart = value;} 
        }
        
        /// <summary>
        /// Enumeration nodes hold one entry out of a fixed set; this property stores the node, not
        /// the chosen entry, so the entry is read or picked through the node.
        /// </summary>
        public virtual GenApi.Enumeration ExposureMode 
        {
            get { return eExposureMode; } 
            set { eExposureMode = value;} 
        }
        
        public virtual GenApi.Float AcquisitionResultingFrameRate 
        {
            get { return fAcquisitionResultingFrameRate; } 
            set { fAcquisitionResultingFrameRate = value;} 
        }
        
        /// <summary>
        /// Under GenICam convention this command only produces a frame when the trigger addressed
        /// by TriggerSelector has TriggerMode on and TriggerSource set to software; the property
        /// itself just stores the node.
        /// </summary>
        public virtual GenApi.Command TriggerSoftware 
        {
            get { return cTriggerSoftware; } 
            set { cTriggerSoftware = value;} 
        }
        
        public virtual GenApi.Enumeration TriggerActivation 
        {
            get { return eTriggerActivation; } 
            set { eTriggerActivation = value;} 
        }
        
        /// <summary>
        /// In GenICam, a selector chooses which instance the related nodes address. TriggerMode,
        /// TriggerSource, TriggerActivation, TriggerOverlap and TriggerDelay therefore act on the
        /// trigger chosen here, so set the selector on the device first; reordering those writes
        /// can configure a different trigger than intended.
        /// </summary>
        public virtual GenApi.Enumeration TriggerSelector 
        {
            get { return eTriggerSelector; } 
            set { eTriggerSelector = value;} 
        }
        
        public virtual GenApi.Enumeration AcquisitionMode 
        {
            get { return eAcquisitionMode; } 
            set { eAcquisitionMode = value;} 
        }
        
        public virtual GenApi.Enumeration TriggerSource 
        {
            get { return eTriggerSource; } 
            set { eTriggerSource = value;} 
        }
        
        public virtual GenApi.Enumeration ExposureAuto 
        {
            get { return eExposureAuto; } 
            set { eExposureAuto = value;} 
        }
        
        /// <summary>
        /// An Integer node; per its name it bounds the burst length used with BufferedBurstMode,
        /// but that bound lives on the device, not in this accessor.
        /// </summary>
        public virtual GenApi.Integer BufferedBurstFrameCountMax 
        {
            get { return iBufferedBurstFrameCountMax; } 
            set { iBufferedBurstFrameCountMax = value;} 
        }
        
        /// <summary>
        /// BoolNode wraps an on/off device feature. Replacing the node through the setter does not
        /// turn the feature on or off on the camera.
        /// </summary>
        public virtual GenApi.BoolNode AcquisitionFrameRateEnable 
        {
            get { return bAcquisitionFrameRateEnable; } 
            set { bAcquisitionFrameRateEnable = value;} 
        }
        
        public virtual GenApi.Command AcquisitionStop 
        {
            get { return cAcquisitionStop; } 
            set { cAcquisitionStop = value;} 
        }
        
        /// <summary>
        /// Integer node for the frame count; any range or increment limits are applied by the node,
        /// since this accessor passes no value at all.
        /// </summary>
        public virtual GenApi.Integer AcquisitionFrameCount 
        {
            get { return iAcquisitionFrameCount; } 
            set { iAcquisitionFrameCount = value;} 
        }
        
        public virtual GenApi.Enumeration SensorShutterMode 
        {
            get { return eSensorShutterMode; } 
            set { eSensorShutterMode = value;} 
        }
        
        public virtual GenApi.BoolNode BufferedBurstMode 
        {
            get { return bBufferedBurstMode; } 
            set { bBufferedBurstMode = value;} 
        }
        
        public virtual GenApi.Enumeration TriggerOverlap 
        {
            get { return eTriggerOverlap; } 
            set { eTriggerOverlap = value;} 
        }
        
        /// <summary>
        /// Enumeration that switches the trigger chosen by TriggerSelector on or off; see
        /// TriggerSelector for the order of writes.
        /// </summary>
        public virtual GenApi.Enumeration TriggerMode 
        {
            get { return eTriggerMode; } 
            set { eTriggerMode = value;} 
        }
        
        public virtual GenApi.BoolNode AcquisitionFrameRatePersistence 
        {
            get { return bAcquisitionFrameRatePersistence; } 
            set { bAcquisitionFrameRatePersistence = value;} 
        }
        
        public virtual GenApi.Float AcquisitionTransferFrameRate 
        {
            get { return fAcquisitionTransferFrameRate; } 
            set { fAcquisitionTransferFrameRate = value;} 
        }
        
        public virtual GenApi.Float TriggerDelay 
        {
            get { return fTriggerDelay; } 
            set { fTriggerDelay = value;} 
        }
        
        public virtual GenApi.Float AcquisitionFrameRate 
        {
            get { return fAcquisitionFrameRate; } 
            set { fAcquisitionFrameRate = value;} 
        }
        
        /// <summary>
        /// Integer node; reading it gives the node, not the count, so the burst length is read
        /// through the returned object.
        /// </summary>
        public virtual GenApi.Integer AcquisitionBurstFrameCount 
        {
            get { return iAcquisitionBurstFrameCount; } 
            set { iAcquisitionBurstFrameCount = value;} 
        }
        
        /// <summary>
        /// ActionSignalSize, ActionQueueSize and ActionQueueEmpty describe the device's action
        /// handling. The key and mask nodes below hold the values an incoming action command is
        /// compared against.
        /// </summary>
        public virtual GenApi.Integer ActionSignalSize 
        {
            get { return iActionSignalSize; } 
            set { iActionSignalSize = value;} 
        }
        
        public virtual GenApi.Command ActionQueueEmpty 
        {
            get { return cActionQueueEmpty; } 
            set { cActionQueueEmpty = value;} 
        }
        
        public virtual GenApi.Integer ActionGroupKey 
        {
            get { return iActionGroupKey; } 
            set { iActionGroupKey = value;} 
        }
        
        public virtual GenApi.Integer ActionQueueSize 
        {
            get { return iActionQueueSize; } 
            set { iActionQueueSize = value;} 
        }
        
        public virtual GenApi.Integer ActionGroupMask 
        {
            get { return iActionGroupMask; } 
            set { iActionGroupMask = value;} 
        }
        
        /// <summary>
        /// ActionDeviceKey, ActionGroupKey and ActionGroupMask are Integer nodes; which action
        /// entry they address depends on ActionSelector on the device.
        /// </summary>
        public virtual GenApi.Integer ActionDeviceKey 
        {
            get { return iActionDeviceKey; } 
            set { iActionDeviceKey = value;} 
        }
        
        public virtual GenApi.Enumeration ActionUnconditionalMode 
        {
            get { return eActionUnconditionalMode; } 
            set { eActionUnconditionalMode = value;} 
        }
        
        /// <summary>
        /// Selector for the action nodes above, following the same select-then-configure order as
        /// TriggerSelector.
        /// </summary>
        public virtual GenApi.Enumeration ActionSelector 
        {
            get { return eActionSelector; } 
            set { eActionSelector = value;} 
        }
        
        /// <summary>
        /// BoolNode for black-level clamping; the level itself comes from the BlackLevel and
        /// BlackLevelRaw nodes, which are addressed through BlackLevelSelector.
        /// </summary>
        public virtual GenApi.BoolNode BlackLevelClampingEnable 
        {
            get { return bBlackLevelClampingEnable; } 
            set { bBlackLevelClampingEnable = value;} 
        }
        
        public virtual GenApi.Enumeration BalanceWhiteAuto 
        {
            get { return eBalanceWhiteAuto; } 
            set { eBalanceWhiteAuto = value;} 
        }
        
        public virtual GenApi.Float SharpeningThreshold 
        {
            get { return fSharpeningThreshold; } 
            set { fSharpeningThreshold = value;} 
        }
        
        public virtual GenApi.BoolNode SharpeningAuto 
        {
            get { return bSharpeningAuto; } 
            set { bSharpeningAuto = value;} 
        }
        
        public virtual GenApi.Float Sharpening 
        {
            get { return fSharpening; } 
            set { fSharpening = value;} 
        }
        
        /// <summary>
        /// Chooses which colour channel BalanceRatio reads and writes on the device, so set this
        /// before touching BalanceRatio.
        /// </summary>
        public virtual GenApi.Enumeration BalanceRatioSelector 
        {
            get { return eBalanceRatioSelector; } 
            set { eBalanceRatioSelector = value;} 
        }
        
        /// <summary>
        /// Enumeration node; like the other analog selectors it holds only the node reference here.
        /// </summary>
        public virtual GenApi.Enumeration GainConversion 
        {
            get { return eGainConversion; } 
            set { eGainConversion = value;} 
        }
        
        public virtual GenApi.Integer BlackLevelRaw 
        {
            get { return iBlackLevelRaw; } 
            set { iBlackLevelRaw = value;} 
        }
        
        public virtual GenApi.Float Gamma 
        {
            get { return fGamma; } 
            set { fGamma = value;} 
        }
        
        /// <summary>
        /// GainAuto, ExposureAuto and BalanceWhiteAuto are Enumeration nodes for automatic modes.
        /// While an automatic mode runs, the device may change the matching manual value, so a
        /// value read through Gain-related nodes can differ between reads.
        /// </summary>
        public virtual GenApi.Enumeration GainAuto 
        {
            get { return eGainAuto; } 
            set { eGainAuto = value;} 
        }
        
        /// <summary>
        /// Selects which black-level instance BlackLevel and BlackLevelRaw address, in the same way
        /// GainSelector does for gain.
        /// </summary>
        public virtual GenApi.Enumeration BlackLevelSelector 
        {
            get { return eBlackLevelSelector; } 
            set { eBlackLevelSelector = value;} 
        }
        
        public virtual GenApi.BoolNode GammaEnable 
        {
            get { return bGammaEnable; } 
            set { bGammaEnable = value;} 
        }
        
        public virtual GenApi.Float BalanceRatio 
        {
            get { return fBalanceRatio; } 
            set { fBalanceRatio = value;} 
        }
        
        /// <summary>
        /// Selector for gain instances; set it on the device before reading or writing the gain
        /// value node it governs.
        /// </summary>
        public virtual GenApi.Enumeration GainSelector 
        {
            get { return eGainSelector; } 
            set { eGainSelector = value;} 
        }
        
        public virtual GenApi.Float BlackLevel 
        {
            get { return fBlackLevel; } 
            set { fBlackLevel = value;} 
        }

        public virtual GenApi.BoolNode SharpeningEnable 
        {
            get { return bSharpeningEnable; } 
            set { bSharpeningEnable = value;} 
        }
        
        /// <summary>
        /// AasRoiOffsetY, AasRoiOffsetX, AasRoiWidth and AasRoiHeight form one region as four
        /// separate Integer nodes, so a region change takes several node writes. AasRoiEnable is
        /// the BoolNode that switches it.
        /// </summary>
        public virtual GenApi.Integer AasRoiOffsetY 
        {
            get { return iAasRoiOffsetY; } 
            set { iAasRoiOffsetY = value;} 
        }
        
        public virtual GenApi.Integer AasRoiOffsetX 
        {
            get { return iAasRoiOffsetX; } 
            set { iAasRoiOffsetX = value;} 
        }
        
        public virtual GenApi.Enumeration AutoExposureControlPriority 
        {
            get { return eAutoExposureControlPriority; } 
            set { eAutoExposureControlPriority = value;} 
        }
        
        /// <summary>
        /// BalanceWhiteAutoLowerLimit and BalanceWhiteAutoUpperLimit are separate Float nodes;
        /// nothing here keeps lower below upper, so any such check is left to the device.
        /// </summary>
        public virtual GenApi.Float BalanceWhiteAutoLowerLimit 
        {
            get { return fBalanceWhiteAutoLowerLimit; } 
            set { fBalanceWhiteAutoLowerLimit = value;} 
        }
        
        public virtual GenApi.Float BalanceWhiteAutoDamping 
        {
            get { return fBalanceWhiteAutoDamping; } 
            set { fBalanceWhiteAutoDamping = value;} 
        }
        
        public virtual GenApi.Integer AasRoiHeight 
        {
            get { return iAasRoiHeight; } 
            set { iAasRoiHeight = value;} 
        }
        
        /// <summary>
        /// AutoExposureGreyValueUpperLimit pairs with AutoExposureGreyValueLowerLimit, and
        /// AutoExposureTargetGreyValue sits between them; each is an independent node with no
        /// cross-check in this accessor.
        /// </summary>
        public virtual GenApi.Float AutoExposureGreyValueUpperLimit 
        {
            get { return fAutoExposureGreyValueUpperLimit; } 
            set { fAutoExposureGreyValueUpperLimit = value;} 
        }

        public virtual GenApi.Float AutoExposureTargetGreyValue 
        {
            get { return fAutoExposureTargetGreyValue; } 
            set { fAutoExposureTargetGreyValue = value;} 
        }
        
        public virtual GenApi.Float AutoExposureGainLowerLimit 
        {
            get { return fAutoExposureGainLowerLimit; } 
            set { fAutoExposureGainLowerLimit = value;} 
        }
        
        public virtual GenApi.Float AutoExposureGreyValueLowerLimit 
        {
            get { return fAutoExposureGreyValueLowerLimit; } 
            set { fAutoExposureGreyValueLowerLimit = value;} 
        }
        
        public virtual GenApi.Enumeration AutoExposureMeteringMode 
        {
            get { return eAutoExposureMeteringMode; } 
            set { eAutoExposureMeteringMode = value;} 
        }
        
        /// <summary>
        /// The exposure-time and gain limit pairs for automatic exposure follow the same pattern:
        /// two Float nodes per pair, with any ordering rule enforced on the device, not here.
        /// </summary>
        public virtual GenApi.Float AutoExposureExposureTimeUpperLimit 
        {
            get { return fAutoExposureExposureTimeUpperLimit; } 
            set { fAutoExposureExposureTimeUpperLimit = value;} 
        }
        
        public virtual GenApi.Float AutoExposureGainUpperLimit 
        {
            get { return fAutoExposureGainUpperLimit; } 
            set { fAutoExposureGainUpperLimit = value;} 
        }
        
        public virtual GenApi.Float AutoExposureControlLoopDamping 
        {
            get { return fAutoExposureControlLoopDamping; } 
            set { fAutoExposureControlLoopDamping = value;} 
        }
        
        public virtual GenApi.Float AutoExposureEVCompensation 
        {
            get { return fAutoExposureEVCompensation; } 
            set { fAutoExposureEVCompensation = value;} 
        }
        
        public virtual GenApi.Float AutoExposureExposureTimeLowerLimit 
        {
            get { return fAutoExposureExposureTimeLowerLimit; } 
            set { fAutoExposureExposureTimeLowerLimit = value;} 
        }
        
        public virtual GenApi.Enumeration BalanceWhiteAutoProfile 
        {
            get { return eBalanceWhiteAutoProfile; } 
            set { eBalanceWhiteAutoProfile = value;} 
        }
        
        /// <summary>
        /// Selector for the automatic algorithms; the Aas region nodes and other auto settings may
        /// address the algorithm chosen here, so select it on the device first.
        /// </summary>
        public virtual GenApi.Enumeration AutoAlgorithmSelector 
        {
            get { return eAutoAlgorithmSelector; } 
            set { eAutoAlgorithmSelector = value;} 
        }
        
        public virtual GenApi.Enumeration AutoExposureTargetGreyValueAuto 
        {
            get { return eAutoExposureTargetGreyValueAuto; } 
            set { eAutoExposureTargetGreyValueAuto = value;} 
        }
        
        public virtual GenApi.BoolNode AasRoiEnable 
        {
            get { return bAasRoiEnable; } 
            set { bAasRoiEnable = value;} 
        }

        public virtual GenApi.Enumeration AutoExposureLightingMode 
        {
            get { return eAutoExposureLightingMode; } 
            set { eAutoExposureLightingMode = value;} 
        }
        
        public virtual GenApi.Integer AasRoiWidth 
        {
            get { return iAasRoiWidth; } 
            set { iAasRoiWidth = value;} 
        }
        
        public virtual GenApi.Float BalanceWhiteAutoUpperLimit 
        {
            get { return fBalanceWhiteAutoUpperLimit; } 
            set { fBalanceWhiteAutoUpperLimit = value;} 
        }
        
        /// <summary>
        /// The Chunk nodes read per-image data the camera attaches to frames. ChunkModeActive turns
        /// that mode on, ChunkSelector picks a chunk and ChunkEnable switches the selected one;
        /// values are only meaningful for chunks that were enabled.
        /// </summary>
        public virtual GenApi.Float ChunkBlackLevel 
        {
            get { return fChunkBlackLevel; } 
            set { fChunkBlackLevel = value;} 
        }
        
        public virtual GenApi.Integer ChunkFrameID 
        {
            get { return iChunkFrameID; } 
            set { iChunkFrameID = value;} 
        }
        
        public virtual GenApi.Integer ChunkLineStatusAll 
        {
            get { return iChunkLineStatusAll; } 
            set { iChunkLineStatusAll = value;} 
        }
        
        /// <summary>
        /// ChunkSerialData is a StringNode, read together with ChunkSerialDataLength and
        /// ChunkSerialReceiveOverflow, which flags data that did not fit.
        /// </summary>
        public virtual GenApi.StringNode ChunkSerialData 
        {
            get { return sChunkSerialData; } 
            set { sChunkSerialData = value;} 
        }
        
        public virtual GenApi.Integer ChunkCurrentDatarate 
        {
            get { return iChunkCurrentDatarate; } 
            set { iChunkCurrentDatarate = value;} 
        }
        
        public virtual GenApi.Float ChunkExposureTime 
        {
            get { return fChunkExposureTime; } 
            set { fChunkExposureTime = value;} 
        }
        
        public virtual GenApi.BoolNode ChunkSerialReceiveOverflow 
        {
            get { return bChunkSerialReceiveOverflow; } 
            set { bChunkSerialReceiveOverflow = value;} 
        }

        public virtual GenApi.Integer ChunkTimestamp 
        {
            get { return iChunkTimestamp; } 
            set { iChunkTimestamp = value;} 
        }

        public virtual GenApi.BoolNode ChunkModeActive 
        {
            get { return bChunkModeActive; } 
            set { bChunkModeActive = value;} 
        }
        
        public virtual GenApi.Integer ChunkExposureEndLineStatusAll 
        {
            get { return iChunkExposureEndLineStatusAll; } 
            set { iChunkExposureEndLineStatusAll = value;} 
        }
        
        public virtual GenApi.Enumeration ChunkGainSelector 
        {
            get { return eChunkGainSelector; } 
            set { eChunkGainSelector = value;} 
        }
        
        /// <summary>
        /// Selector that decides which chunk ChunkEnable addresses, so select on the device before
        /// enabling or disabling.
        /// </summary>
        public virtual GenApi.Enumeration ChunkSelector 
        {
            get { return eChunkSelector; } 
            set { eChunkSelector = value;} 
        }
        
        public virtual GenApi.Enumeration ChunkBlackLevelSelector 
        {
            get { return eChunkBlackLevelSelector; } 
            set { eChunkBlackLevelSelector = value;} 
        }
        
        public virtual GenApi.Integer ChunkWidth 
        {
            get { return iChunkWidth; } 
            set { iChunkWidth = value;} 
        }
        
        public virtual GenApi.Integer ChunkImage 
        {
            get { return iChunkImage; } 
            set { iChunkImage = value;} 
        }
        
        public virtual GenApi.Integer ChunkHeight 
        {
            get { return iChunkHeight; } 
            set { iChunkHeight = value;} 
        }
        
        public virtual GenApi.Enumeration ChunkPixelFormat 
        {
            get { return eChunkPixelFormat; } 
            set { eChunkPixelFormat = value;} 
        }
        
        public virtual GenApi.Float ChunkGain 
        {
            get { return fChunkGain; } 
            set { fChunkGain = value;} 
        }
        
        public virtual GenApi.Integer ChunkSequencerSetActive 
        {
            get { return iChunkSequencerSetActive; } 
            set { iChunkSequencerSetActive = value;} 
        }
        
        public virtual GenApi.Float ChunkCompressionRatio 
        {
            get { return fChunkCompressionRatio; } 
            set { fChunkCompressionRatio = value;} 
        }
        
        public virtual GenApi.Integer ChunkCRC 
        {
            get { return iChunkCRC; } 
            set { iChunkCRC = value;} 
        }
        
        public virtual GenApi.Integer ChunkOffsetX 
        {
            get { return iChunkOffsetX; } 
            set { iChunkOffsetX = value;} 
        }
        
        public virtual GenApi.Integer ChunkOffsetY 
        {
            get { return iChunkOffsetY; } 
            set { iChunkOffsetY = value;} 
        }
        
        public virtual GenApi.BoolNode ChunkEnable 
        {
            get { return bChunkEnable; } 
            set { bChunkEnable = value;} 
        }
        
        /// <summary>
        /// ChunkCompressionMode is typed as an Integer node rather than an Enumeration, so callers
        /// read it as a number, not as an entry name.
        /// </summary>
        public virtual GenApi.Integer ChunkCompressionMode 
        {
            get { return iChunkCompressionMode; } 
            set { iChunkCompressionMode = value;} 
        }
        
        public virtual GenApi.Integer ChunkSerialDataLength 
        {
            get { return iChunkSerialDataLength; } 
            set { iChunkSerialDataLength = value;} 
        }
        
        /// <summary>
        /// ColorTransformationValue is addressed by both ColorTransformationSelector and
        /// ColorTransformationValueSelector, so both selectors must be set on the device before
        /// reading or writing a single value.
        /// </summary>
        public virtual GenApi.Float ColorTransformationValue 
        {
            get { return fColorTransformationValue; } 
            set { fColorTransformationValue = value;} 
        }
        
        public virtual GenApi.BoolNode ColorTransformationEnable 
        {
            get { return bColorTransformationEnable; } 
            set { bColorTransformationEnable = value;} 
        }
        
        public virtual GenApi.Enumeration ColorTransformationSelector 
        {
            get { return eColorTransformationSelector; } 
            set { eColorTransformationSelector = value;} 
        }
        
        public virtual GenApi.Enumeration RgbTransformLightSource 
        {
            get { return eRgbTransformLightSource; } 
            set { eRgbTransformLightSource = value;} 
        }
        
        /// <summary>
        /// Saturation is a Float node switched by the SaturationEnable BoolNode; writing the value
        /// while the BoolNode is off stores it but may have no visible effect.
        /// </summary>
        public virtual GenApi.Float Saturation 
        {
            get { return fSaturation; } 
            set { fSaturation = value;} 
        }
        
        public virtual GenApi.BoolNode SaturationEnable 
        {
            get { return bSaturationEnable; } 
            set { bSaturationEnable = value;} 
        }
        
        public virtual GenApi.Enumeration ColorTransformationValueSelector 
        {
            get { return eColorTransformationValueSelector; } 
            set { eColorTransformationValueSelector = value;} 
        }
        
        /// <summary>
        /// The Counter nodes all act on the counter chosen by CounterSelector. Sources,
        /// activations, delay, duration, value and reset value are set per counter, so select
        /// first.
        /// </summary>
        public virtual GenApi.Integer CounterValueAtReset 
        {
            get { return iCounterValueAtReset; } 
            set { iCounterValueAtReset = value;} 
        }
        
        public virtual GenApi.Enumeration CounterTriggerSource 
        {
            get { return eCounterTriggerSource; } 
            set { eCounterTriggerSource = value;} 
        }
        
        public virtual GenApi.Enumeration CounterEventActivation 
        {
            get { return eCounterEventActivation; } 
            set { eCounterEventActivation = value;} 
        }
        
        public virtual GenApi.Integer CounterDuration 
        {
            get { return iCounterDuration; } 
            set { iCounterDuration = value;} 
        }
        
        public virtual GenApi.Enumeration CounterResetActivation 
        {
            get { return eCounterResetActivation; } 
            set { eCounterResetActivation = value;} 
        }

        public virtual GenApi.Enumeration CounterTriggerActivation 
        {
            get { return eCounterTriggerActivation; } 
            set { eCounterTriggerActivation = value;} 
        }

        public virtual GenApi.Integer CounterValue 
        {
            get { return iCounterValue; } 
            set { iCounterValue = value;} 
        }
        
        public virtual GenApi.Enumeration CounterSelector 
        {
            get { return eCounterSelector; } 
            set { eCounterSelector = value;} 
        }
        
        /// <summary>
        /// CounterStatus reports counter state; this setter only swaps the node reference and
        /// cannot change the status on the device.
        /// </summary>
        public virtual GenApi.Enumeration CounterStatus 
        {
            get { return eCounterStatus; } 
            set { eCounterStatus = value;} 
        }

        public virtual GenApi.Integer CounterDelay 
        {
            get { return iCounterDelay; } 
            set { iCounterDelay = value;} 
        }
        
        public virtual GenApi.Enumeration CounterResetSource 
        {
            get { return eCounterResetSource; } 
            set { eCounterResetSource = value;} 
        }
        
        public virtual GenApi.Enumeration CounterEventSource 
        {
            get { return eCounterEventSource; } 
            set { eCounterEventSource = value;} 
        }
        
        /// <summary>
        /// DefectTableIndex chooses which table entry DefectTableCoordinateX and
        /// DefectTableCoordinateY address, so set the index before reading or writing a coordinate.
        /// DefectTablePixelCount bounds the valid index range.
        /// </summary>
        public virtual GenApi.Integer DefectTableIndex 
        {
            get { return iDefectTableIndex; } 
            set { iDefectTableIndex = value;} 
        }
        
        public virtual GenApi.Command DefectTableFactoryRestore 
        {
            get { return cDefectTableFactoryRestore; } 
            set { cDefectTableFactoryRestore = value;} 
        }
        
        public virtual GenApi.Integer DefectTableCoordinateY 
        {
            get { return iDefectTableCoordinateY; } 
            set { iDefectTableCoordinateY = value;} 
        }

        /// <summary>
        /// DefectTableSave, DefectTableApply and DefectTableFactoryRestore are Command nodes;
        /// executing them on the returned node does the work, and the order of apply and save is up
        /// to the caller.
        /// </summary>
        public virtual GenApi.Command DefectTableSave 
        {
            get { return cDefectTableSave; } 
            set { cDefectTableSave = value;} 
        }
        
        public virtual GenApi.Enumeration DefectCorrectionMode 
        {
            get { return eDefectCorrectionMode; } 
            set { eDefectCorrectionMode = value;} 
        }
        
        public virtual GenApi.Integer DefectTableCoordinateX 
        {
            get { return iDefectTableCoordinateX; } 
            set { iDefectTableCoordinateX = value;} 
        }
        
        public virtual GenApi.Integer DefectTablePixelCount 
        {
            get { return iDefectTablePixelCount; } 
            set { iDefectTablePixelCount = value;} 
        }
        
        public virtual GenApi.Integer DefectTableSensor 
        {
            get { return iDefectTableSensor; } 
            set { iDefectTableSensor = value;} 
        }
        
        public virtual GenApi.BoolNode DefectCorrectStaticEnable 
        {
            get { return bDefectCorrectStaticEnable; } 
            set { bDefectCorrectStaticEnable = value;} 
        }
        
        public virtual GenApi.Command DefectTableApply 
        {
            get { return cDefectTableApply; } 
            set { cDefectTableApply = value;} 
        }
        
        /// <summary>
        /// TimestampLatchValue holds the timestamp captured by executing TimestampLatch, so read it
        /// after latching; reading first returns an older capture.
        /// </summary>
        public virtual GenApi.Integer TimestampLatchValue 
        {
            get { return iTimestampLatchValue; } 
            set { iTimestampLatchValue = value;} 
        }
        
        public virtual GenApi.Command TimestampReset 
        {
            get { return cTimestampReset; } 
            set { cTimestampReset = value;} 
        }
        
        /// <summary>
        /// A StringNode; text is read or written through the returned node. The setter only swaps
        /// which node this object holds.
        /// </summary>
        public virtual GenApi.StringNode DeviceUserID 
        {
            get { return sDeviceUserID; } 
            set { sDeviceUserID = value;} 
        }
        
        public virtual GenApi.Float DeviceTemperature 
        {
            get { return fDeviceTemperature; } 
            set { fDeviceTemperature = value;} 
        }
        
        public virtual GenApi.Integer MaxDeviceResetTime 
        {
            get { return iMaxDeviceResetTime; } 
            set { iMaxDeviceResetTime = value;} 
        }
        
        public virtual GenApi.Integer DeviceTLVersionMinor 
        {
            get { return iDeviceTLVersionMinor; } 
            set { iDeviceTLVersionMinor = value;} 
        }
        
        /// <summary>
        /// DeviceSerialNumber, DeviceVendorName and the other device-information string nodes are
        /// exposed with setters too, but setting them here only replaces the stored node and writes
        /// nothing to the device.
        /// </summary>
        public virtual GenApi.StringNode DeviceSerialNumber 
        {
            get { return sDeviceSerialNumber; } 
            set { sDeviceSerialNumber = value;} 
        }
        
        public virtual GenApi.StringNode DeviceVendorName 
        {
            get { return sDeviceVendorName; } 
            set { sDeviceVendorName = value;} 
        }
        
        public virtual GenApi.Enumeration DeviceRegistersEndianness 
        {
            get { return eDeviceRegistersEndianness; } 
            set { eDeviceRegistersEndianness = value;} 
        }
        
        public virtual GenApi.StringNode DeviceManufacturerInfo 
        {
            get { return sDeviceManufacturerInfo; } 
            set { sDeviceManufacturerInfo = value;} 
        }
        
        public virtual GenApi.Integer DeviceLinkSpeed 
        {
            get { return iDeviceLinkSpeed; } 
            set { iDeviceLinkSpeed = value;} 
        }
        
        public virtual GenApi.Integer LinkUptime 
        {
            get { return iLinkUptime; } 
            set { iLinkUptime = value;} 
        }
        
        public virtual GenApi.Integer DeviceEventChannelCount 
        {
            get { return iDeviceEventChannelCount; } 
            set { iDeviceEventChannelCount = value;} 
        }
        
        public virtual GenApi.Command TimestampLatch 
        {
            get { return cTimestampLatch; } 
            set { cTimestampLatch = value;} 
        }
        
        public virtual GenApi.Enumeration DeviceScanType 
        {
            get { return eDeviceScanType; } 
            set { eDeviceScanType = value;} 
        }
        
        /// <summary>
        /// DeviceReset is a Command node; executing it on the returned node resets the camera, and
        /// MaxDeviceResetTime is the Integer node that reports how long that may take.
        /// </summary>
        public virtual GenApi.Command DeviceReset 
        {
            get { return cDeviceReset; } 
            set { cDeviceReset = value;} 
        }
        
        public virtual GenApi.Enumeration DeviceCharacterSet 
        {
            get { return eDeviceCharacterSet; } 
            set { eDeviceCharacterSet = value;} 
        }
        
        /// <summary>
        /// Integer node for the link throughput limit; the bound applies on the device, and this
        /// accessor forwards nothing.
        /// </summary>
        public virtual GenApi.Integer DeviceLinkThroughputLimit 
        {
            get { return iDeviceLinkThroughputLimit; } 
            set { iDeviceLinkThroughputLimit = value;} 
        }
        
        public virtual GenApi.StringNode DeviceFirmwareVersion 
        {
            get { return sDeviceFirmwareVersion; } 
            set { sDeviceFirmwareVersion = value;} 
        }
        
        public virtual GenApi.Integer DeviceStreamChannelCount 
        {
            get { return iDeviceStreamChannelCount; } 
            set { iDeviceStreamChannelCount = value;} 
        }
        
        public virtual GenApi.Integer DeviceGenCPVersionMajor 
        {
            get { return iDeviceGenCPVersionMajor; } 
            set { iDeviceGenCPVersionMajor = value;} 
        }
        
        public virtual GenApi.Enumeration DeviceTLType 
        {
            get { return eDeviceTLType; } 
            set { eDeviceTLType = value;} 
        }
        
        /// <summary>
        /// The last device-information accessor follows the same pattern: the getter returns the
        /// stored StringNode and the setter replaces it.
        /// </summary>
        public virtual GenApi.StringNode DeviceVersion 
        {
            get { return sDeviceVersion; } 
            set { sDeviceVersion = value;} 
        }
        #endregion
    }

}
