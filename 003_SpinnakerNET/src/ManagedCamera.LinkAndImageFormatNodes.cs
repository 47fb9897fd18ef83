using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
  public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
  {
    /// <summary>
    /// Every property in this part follows one pattern. The getter returns whatever is stored in
    /// the matching underscore field, and the setter overwrites that field. Neither accessor talks
    /// to the camera, checks the value, or raises a notification, so a maintainer who adds checks
    /// here changes the behaviour of every caller. Properties are virtual so a derived class can
    /// intercept either accessor.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer DeviceConnectionSpeed
    {
      get
      {
        // The local copy has no effect on behaviour. The getter returns the same reference that
        // was stored, so callers share one node object per property. Null comes back as null if
        // that is what the field holds.
        SpinnakerNET.GenApi.Integer retVal____ = _DeviceConnectionSpeed;
        return retVal____;
      }

      set
      {
        // There is no null check, so assigning null is accepted. Later reads then return null, and
        // any caller that dereferences the node without testing it will throw.
        _DeviceConnectionSpeed = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceConnectionStatus
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceConnectionStatus;
        return retVal____;
      }

      set
      {
        _DeviceConnectionStatus = value;
      }
    }

    /// <summary>
    /// Replacing a selector node does not update or re-link the nodes it appears to govern. Each
    /// property here keeps its own independent field.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer DeviceLinkSelector
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _DeviceLinkSelector;
        return retVal____;
      }

      set
      {
        _DeviceLinkSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceLinkThroughputLimitMode
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceLinkThroughputLimitMode;
        return retVal____;
      }

      set
      {
        _DeviceLinkThroughputLimitMode = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer DeviceLinkConnectionCount
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _DeviceLinkConnectionCount;
        return retVal____;
      }

      set
      {
        _DeviceLinkConnectionCount = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceLinkHeartbeatMode
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceLinkHeartbeatMode;
        return retVal____;
      }

      set
      {
        _DeviceLinkHeartbeatMode = value;
      }
    }

    /// <summary>
    /// Both timeout properties hold Float nodes. Replacing one never alters the other.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float DeviceLinkHeartbeatTimeout
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _DeviceLinkHeartbeatTimeout;
        return retVal____;
      }

      set
      {
        _DeviceLinkHeartbeatTimeout = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float DeviceLinkCommandTimeout
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _DeviceLinkCommandTimeout;
        return retVal____;
      }

      set
      {
        _DeviceLinkCommandTimeout = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer DeviceStreamChannelSelector
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _DeviceStreamChannelSelector;
        return retVal____;
      }

      set
      {
        _DeviceStreamChannelSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceStreamChannelType
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceStreamChannelType;
        return retVal____;
      }

      set
      {
        _DeviceStreamChannelType = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer DeviceStreamChannelLink
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _DeviceStreamChannelLink;
        return retVal____;
      }

      set
      {
        _DeviceStreamChannelLink = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceStreamChannelEndianness
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceStreamChannelEndianness;
        return retVal____;
      }

      set
      {
        _DeviceStreamChannelEndianness = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer DeviceStreamChannelPacketSize
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _DeviceStreamChannelPacketSize;
        return retVal____;
      }

      set
      {
        _DeviceStreamChannelPacketSize = value;
      }
    }

    /// <summary>
    /// Command properties only hold a node reference. Reading or assigning one never executes the
    /// command; execution happens only through the returned node.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command DeviceFeaturePersistenceStart
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _DeviceFeaturePersistenceStart;
        return retVal____;
      }

      set
      {
        _DeviceFeaturePersistenceStart = value;
      }
    }

    /// <summary>
    /// This is a separate field from the start command above. Swapping one leaves the other as it
    /// was, so pairs can end up referring to different sources if only one is replaced.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command DeviceFeaturePersistenceEnd
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _DeviceFeaturePersistenceEnd;
        return retVal____;
      }

      set
      {
        _DeviceFeaturePersistenceEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command DeviceRegistersStreamingStart
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _DeviceRegistersStreamingStart;
        return retVal____;
      }

      set
      {
        _DeviceRegistersStreamingStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command DeviceRegistersStreamingEnd
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _DeviceRegistersStreamingEnd;
        return retVal____;
      }

      set
      {
        _DeviceRegistersStreamingEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command DeviceRegistersCheck
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _DeviceRegistersCheck;
        return retVal____;
      }

      set
      {
        _DeviceRegistersCheck = value;
      }
    }

    /// <summary>
    /// This is a boolean node. Reading the property does not run the check command above first; any
    /// ordering between them is left to the caller.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode DeviceRegistersValid
    {
      get
      {
        SpinnakerNET.GenApi.BoolNode retVal____ = _DeviceRegistersValid;
        return retVal____;
      }

      set
      {
        _DeviceRegistersValid = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceClockSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceClockSelector;
        return retVal____;
      }

      set
      {
        _DeviceClockSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float DeviceClockFrequency
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _DeviceClockFrequency;
        return retVal____;
      }

      set
      {
        _DeviceClockFrequency = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceSerialPortSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceSerialPortSelector;
        return retVal____;
      }

      set
      {
        _DeviceSerialPortSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration DeviceSerialPortBaudRate
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _DeviceSerialPortBaudRate;
        return retVal____;
      }

      set
      {
        _DeviceSerialPortBaudRate = value;
      }
    }

    /// <summary>
    /// Reading this property returns the stored node, not a fresh timestamp. Any value is obtained
    /// from the node itself at the time it is queried.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer Timestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _Timestamp;
        return retVal____;
      }

      set
      {
        _Timestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration SensorTaps
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _SensorTaps;
        return retVal____;
      }

      set
      {
        _SensorTaps = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration SensorDigitizationTaps
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _SensorDigitizationTaps;
        return retVal____;
      }

      set
      {
        _SensorDigitizationTaps = value;
      }
    }

    /// <summary>
    /// The region properties that follow each hold their own node. Changing the selector reference
    /// does not move Width, Height or the offsets to a different node.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration RegionSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _RegionSelector;
        return retVal____;
      }

      set
      {
        _RegionSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration RegionMode
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _RegionMode;
        return retVal____;
      }

      set
      {
        _RegionMode = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration RegionDestination
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _RegionDestination;
        return retVal____;
      }

      set
      {
        _RegionDestination = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration ImageComponentSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _ImageComponentSelector;
        return retVal____;
      }

      set
      {
        _ImageComponentSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.BoolNode ImageComponentEnable
    {
      get
      {
        SpinnakerNET.GenApi.BoolNode retVal____ = _ImageComponentEnable;
        return retVal____;
      }

      set
      {
        _ImageComponentEnable = value;
      }
    }

    /// <summary>
    /// Width, Height, OffsetX and OffsetY are independent fields. Nothing in this class keeps
    /// offset plus size within any limit, so range rules must come from the nodes themselves.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer Width
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _Width;
        return retVal____;
      }

      set
      {
        _Width = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer Height
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _Height;
        return retVal____;
      }

      set
      {
        _Height = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer OffsetX
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _OffsetX;
        return retVal____;
      }

      set
      {
        _OffsetX = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer OffsetY
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _OffsetY;
        return retVal____;
      }

      set
      {
        _OffsetY = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer LinePitch
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _LinePitch;
        return retVal____;
      }

      set
      {
        _LinePitch = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration PixelFormatInfoSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _PixelFormatInfoSelector;
        return retVal____;
      }

      set
      {
        _PixelFormatInfoSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer PixelFormatInfoID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _PixelFormatInfoID;
        return retVal____;
      }

      set
      {
        _PixelFormatInfoID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration Deinterlacing
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _Deinterlacing;
        return retVal____;
      }

      set
      {
        _Deinterlacing = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration ImageCompressionRateOption
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _ImageCompressionRateOption;
        return retVal____;
      }

      set
      {
        _ImageCompressionRateOption = value;
      }
    }

    /// <summary>
    /// The quality and bitrate nodes are stored separately from the rate option. Assigning one does
    /// not clear or validate the others.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer ImageCompressionQuality
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _ImageCompressionQuality;
        return retVal____;
      }

      set
      {
        _ImageCompressionQuality = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float ImageCompressionBitrate
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _ImageCompressionBitrate;
        return retVal____;
      }

      set
      {
        _ImageCompressionBitrate = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration ImageCompressionJPEGFormatOption
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _ImageCompressionJPEGFormatOption;
        return retVal____;
      }

      set
      {
        _ImageCompressionJPEGFormatOption = value;
      }
    }

    /// <summary>
    /// Abort and arm are separate command references. Holding them here implies no order of use.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command AcquisitionAbort
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _AcquisitionAbort;
        return retVal____;
      }

      set
      {
        _AcquisitionAbort = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command AcquisitionArm
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _AcquisitionArm;
        return retVal____;
      }

      set
      {
        _AcquisitionArm = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration AcquisitionStatusSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _AcquisitionStatusSelector;
        return retVal____;
      }

      set
      {
        _AcquisitionStatusSelector = value;
      }
    }

    /// <summary>
    /// This status node is stored apart from its selector. Nothing here ties a read of the status
    /// to the selector's current choice.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode AcquisitionStatus
    {
      get
      {
        SpinnakerNET.GenApi.BoolNode retVal____ = _AcquisitionStatus;
        return retVal____;
      }

      set
      {
        _AcquisitionStatus = value;
      }
    }

    /// <summary>
    /// The divider and multiplier are separate Integer nodes. This class never combines them, so
    /// any ratio they form is computed elsewhere.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer TriggerDivider
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _TriggerDivider;
        return retVal____;
      }

      set
      {
        _TriggerDivider = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer TriggerMultiplier
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _TriggerMultiplier;
        return retVal____;
      }

      set
      {
        _TriggerMultiplier = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration ExposureTimeMode
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _ExposureTimeMode;
        return retVal____;
      }

      set
      {
        _ExposureTimeMode = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration ExposureTimeSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _ExposureTimeSelector;
        return retVal____;
      }

      set
      {
        _ExposureTimeSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float ExposureTime
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _ExposureTime;
        return retVal____;
      }

      set
      {
        _ExposureTime = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float Gain
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _Gain;
        return retVal____;
      }

      set
      {
        _Gain = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration GainAutoBalance
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _GainAutoBalance;
        return retVal____;
      }

      set
      {
        _GainAutoBalance = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration BlackLevelAuto
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _BlackLevelAuto;
        return retVal____;
      }

      set
      {
        _BlackLevelAuto = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration BlackLevelAutoBalance
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _BlackLevelAutoBalance;
        return retVal____;
      }

      set
      {
        _BlackLevelAutoBalance = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration WhiteClipSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _WhiteClipSelector;
        return retVal____;
      }

      set
      {
        _WhiteClipSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float WhiteClip
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _WhiteClip;
        return retVal____;
      }

      set
      {
        _WhiteClip = value;
      }
    }

    /// <summary>
    /// This property is typed as a Register rather than a numeric node, unlike its neighbours. Code
    /// that swaps the node in must supply that type.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Register LUTValueAll
    {
      get
      {
        SpinnakerNET.GenApi.Register retVal____ = _LUTValueAll;
        return retVal____;
      }

      set
      {
        _LUTValueAll = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer LineStatusAll
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _LineStatusAll;
        return retVal____;
      }

      set
      {
        _LineStatusAll = value;
      }
    }

    /// <summary>
    /// The mask is an Integer node. It is stored as given, and no bit width is enforced here.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer UserOutputValueAllMask
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _UserOutputValueAllMask;
        return retVal____;
      }

      set
      {
        _UserOutputValueAllMask = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command CounterReset
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _CounterReset;
        return retVal____;
      }

      set
      {
        _CounterReset = value;
      }
    }

    /// <summary>
    /// The timer properties below each have their own field. Replacing TimerSelector does not
    /// rebind duration, delay, value or status.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration TimerSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _TimerSelector;
        return retVal____;
      }

      set
      {
        _TimerSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float TimerDuration
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _TimerDuration;
        return retVal____;
      }

      set
      {
        _TimerDuration = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float TimerDelay
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _TimerDelay;
        return retVal____;
      }

      set
      {
        _TimerDelay = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command TimerReset
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _TimerReset;
        return retVal____;
      }

      set
      {
        _TimerReset = value;
      }
    }

    /// <summary>
    /// TimerValue is a Float node, while the encoder value is an Integer node. Callers must read
    /// each through its own node type.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float TimerValue
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _TimerValue;
        return retVal____;
      }

      set
      {
        _TimerValue = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration TimerStatus
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _TimerStatus;
        return retVal____;
      }

      set
      {
        _TimerStatus = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration TimerTriggerSource
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _TimerTriggerSource;
        return retVal____;
      }

      set
      {
        _TimerTriggerSource = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration TimerTriggerActivation
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _TimerTriggerActivation;
        return retVal____;
      }

      set
      {
        _TimerTriggerActivation = value;
      }
    }

    /// <summary>
    /// The encoder group follows the same pattern. Sources, mode, divider, timeout and reset
    /// settings are independent references with no cross-checks.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration EncoderSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderSelector;
        return retVal____;
      }

      set
      {
        _EncoderSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderSourceA
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderSourceA;
        return retVal____;
      }

      set
      {
        _EncoderSourceA = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderSourceB
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderSourceB;
        return retVal____;
      }

      set
      {
        _EncoderSourceB = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderMode
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderMode;
        return retVal____;
      }

      set
      {
        _EncoderMode = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EncoderDivider
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EncoderDivider;
        return retVal____;
      }

      set
      {
        _EncoderDivider = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderOutputMode
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderOutputMode;
        return retVal____;
      }

      set
      {
        _EncoderOutputMode = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderStatus
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderStatus;
        return retVal____;
      }

      set
      {
        _EncoderStatus = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Float EncoderTimeout
    {
      get
      {
        SpinnakerNET.GenApi.Float retVal____ = _EncoderTimeout;
        return retVal____;
      }

      set
      {
        _EncoderTimeout = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderResetSource
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderResetSource;
        return retVal____;
      }

      set
      {
        _EncoderResetSource = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration EncoderResetActivation
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _EncoderResetActivation;
        return retVal____;
      }

      set
      {
        _EncoderResetActivation = value;
      }
    }

    /// <summary>
    /// Holding the reset command does not reset anything. EncoderValueAtReset is a separate node
    /// and is not refreshed by this class.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command EncoderReset
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _EncoderReset;
        return retVal____;
      }

      set
      {
        _EncoderReset = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EncoderValue
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EncoderValue;
        return retVal____;
      }

      set
      {
        _EncoderValue = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EncoderValueAtReset
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EncoderValueAtReset;
        return retVal____;
      }

      set
      {
        _EncoderValueAtReset = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Enumeration SoftwareSignalSelector
    {
      get
      {
        SpinnakerNET.GenApi.Enumeration retVal____ = _SoftwareSignalSelector;
        return retVal____;
      }

      set
      {
        _SoftwareSignalSelector = value;
      }
    }

    /// <summary>
    /// The pulse command is stored apart from its selector. Which signal a pulse targets is not
    /// fixed by this class.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command SoftwareSignalPulse
    {
      get
      {
        SpinnakerNET.GenApi.Command retVal____ = _SoftwareSignalPulse;
        return retVal____;
      }

      set
      {
        _SoftwareSignalPulse = value;
      }
    }

    /// <summary>
    /// From here the event data comes in groups of three nodes per event: the event node, a
    /// timestamp node and a frame ID node. Each has its own field, so replacing one member of a
    /// group leaves the other two pointing at their old nodes.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTrigger
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTrigger;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTrigger = value;
      }
    }

    /// <summary>
    /// Timestamp nodes are Integer nodes. This class applies no unit or clock conversion.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTriggerTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTriggerTimestamp;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTriggerTimestamp = value;
      }
    }

    /// <summary>
    /// Frame ID nodes are stored as given. Nothing here checks that they match the timestamp in the
    /// same group.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTriggerFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTriggerFrameID;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTriggerFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionStart;
        return retVal____;
      }

      set
      {
        _EventAcquisitionStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventAcquisitionStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionStartFrameID;
        return retVal____;
      }

      set
      {
        _EventAcquisitionStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionEnd;
        return retVal____;
      }

      set
      {
        _EventAcquisitionEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventAcquisitionEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionEndFrameID;
        return retVal____;
      }

      set
      {
        _EventAcquisitionEndFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTransferStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTransferStart;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTransferStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTransferStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTransferStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTransferStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTransferStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTransferStartFrameID;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTransferStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTransferEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTransferEnd;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTransferEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTransferEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTransferEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTransferEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTransferEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionTransferEndFrameID;
        return retVal____;
      }

      set
      {
        _EventAcquisitionTransferEndFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionError
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionError;
        return retVal____;
      }

      set
      {
        _EventAcquisitionError = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionErrorTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionErrorTimestamp;
        return retVal____;
      }

      set
      {
        _EventAcquisitionErrorTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionErrorFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventAcquisitionErrorFrameID;
        return retVal____;
      }

      set
      {
        _EventAcquisitionErrorFrameID = value;
      }
    }

    /// <summary>
    /// The frame events repeat the three-node layout used for the acquisition events above.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventFrameTrigger
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTrigger;
        return retVal____;
      }

      set
      {
        _EventFrameTrigger = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTriggerTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTriggerTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameTriggerTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTriggerFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTriggerFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameTriggerFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameStart;
        return retVal____;
      }

      set
      {
        _EventFrameStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameStartFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameEnd;
        return retVal____;
      }

      set
      {
        _EventFrameEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameEndFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameEndFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameBurstStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameBurstStart;
        return retVal____;
      }

      set
      {
        _EventFrameBurstStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameBurstStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameBurstStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameBurstStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameBurstStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameBurstStartFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameBurstStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameBurstEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameBurstEnd;
        return retVal____;
      }

      set
      {
        _EventFrameBurstEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameBurstEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameBurstEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameBurstEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameBurstEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameBurstEndFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameBurstEndFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTransferStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTransferStart;
        return retVal____;
      }

      set
      {
        _EventFrameTransferStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTransferStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTransferStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameTransferStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTransferStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTransferStartFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameTransferStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTransferEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTransferEnd;
        return retVal____;
      }

      set
      {
        _EventFrameTransferEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTransferEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTransferEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventFrameTransferEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventFrameTransferEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventFrameTransferEndFrameID;
        return retVal____;
      }

      set
      {
        _EventFrameTransferEndFrameID = value;
      }
    }

    /// <summary>
    /// The exposure start event uses the same three-node layout, with no extra handling.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventExposureStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventExposureStart;
        return retVal____;
      }

      set
      {
        _EventExposureStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventExposureStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventExposureStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventExposureStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventExposureStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventExposureStartFrameID;
        return retVal____;
      }

      set
      {
        _EventExposureStartFrameID = value;
      }
    }

    /// <summary>
    /// The stream events share the three-node layout for each kind of transfer event: start, end,
    /// pause, resume, block start, block end and block trigger.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferStart;
        return retVal____;
      }

      set
      {
        _EventStream0TransferStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferStartFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferEnd;
        return retVal____;
      }

      set
      {
        _EventStream0TransferEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferEndFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferEndFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferPause
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferPause;
        return retVal____;
      }

      set
      {
        _EventStream0TransferPause = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferPauseTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferPauseTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferPauseTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferPauseFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferPauseFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferPauseFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferResume
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferResume;
        return retVal____;
      }

      set
      {
        _EventStream0TransferResume = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferResumeTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferResumeTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferResumeTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferResumeFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferResumeFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferResumeFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockStart
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockStart;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockStartTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockStartTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockStartTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockStartFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockStartFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockStartFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockEnd
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockEnd;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockEnd = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockEndTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockEndTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockEndTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockEndFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockEndFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockEndFrameID = value;
      }
    }

    /// <summary>
    /// This is the last group in the class. Like every other property here, it only stores and
    /// returns a node reference.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockTrigger
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockTrigger;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockTrigger = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockTriggerTimestamp
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockTriggerTimestamp;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockTriggerTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockTriggerFrameID
    {
      get
      {
        SpinnakerNET.GenApi.Integer retVal____ = _EventStream0TransferBlockTriggerFrameID;
        return retVal____;
      }

      set
      {
        _EventStream0TransferBlockTriggerFrameID = value;
      }
    }
  }
}
