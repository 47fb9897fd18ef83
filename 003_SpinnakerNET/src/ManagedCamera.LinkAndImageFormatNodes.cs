/*
 * Exposes GenApi node objects of six kinds (Integer, Enumeration, Float, Command, BoolNode and
 * Register) as virtual properties of ManagedCamera. Every property follows one pattern: the getter
 * returns a backing field named after the property with a leading underscore, and the setter
 * overwrites that field with the reference it is given. No accessor here validates, converts,
 * calls a node member or touches any other field. The properties therefore share no state with one
 * another and can be read or assigned in any order. Whatever assigns the fields decides what
 * callers see; these accessors only pass the stored node object through.
 */
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
  public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
  {
    /// <summary>
    /// Declared virtual, so a derived class can override it. An override that replaces only the
    /// getter or only the setter leaves the other accessor still working on _DeviceConnectionSpeed,
    /// and the two can then disagree about which node the property holds. The same applies to each
    /// virtual property below.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer DeviceConnectionSpeed
    {
      get
      {
        // The getter returns the same reference that was stored, so callers share one node object
        // per property. Null comes back as null if that is what the field holds.
        return _DeviceConnectionSpeed;
      }

      set
      {
        // Stores whatever reference arrives, including null, with no check and no call on the
        // node. For example, assigning node A and then node B leaves only B reachable through this
        // property. Nothing here disposes or alters A.
        _DeviceConnectionSpeed = value;
      }
    }

    /// <summary>
    /// Returns the Enumeration node object itself, not one of its entries. Reading this property
    /// does not query or refresh a status; two reads with no assignment in between yield the same
    /// reference.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration DeviceConnectionStatus
    {
      get
      {
        return _DeviceConnectionStatus;
      }

      set
      {
        _DeviceConnectionStatus = value;
      }
    }

    /// <summary>
    /// _DeviceLinkSelector is held apart from the link fields that follow it. Replacing the
    /// selector node through this setter leaves _DeviceLinkThroughputLimitMode,
    /// _DeviceLinkConnectionCount and the heartbeat and timeout fields pointing at their previous
    /// nodes. No coupling between them is made by these accessors.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer DeviceLinkSelector
    {
      get
      {
        return _DeviceLinkSelector;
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
        return _DeviceLinkThroughputLimitMode;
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
        return _DeviceLinkConnectionCount;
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
        return _DeviceLinkHeartbeatMode;
      }

      set
      {
        _DeviceLinkHeartbeatMode = value;
      }
    }

    /// <summary>
    /// Swapping in a different Float node changes only which object later reads return. No numeric
    /// value is copied from the old node to the new one, because the setter performs a single
    /// reference assignment.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float DeviceLinkHeartbeatTimeout
    {
      get
      {
        return _DeviceLinkHeartbeatTimeout;
      }

      set
      {
        _DeviceLinkHeartbeatTimeout = value;
      }
    }

    /// <summary>
    /// Shares its node type with DeviceLinkHeartbeatTimeout but not its storage. Assigning one of
    /// the two timeout properties never affects what the other returns.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float DeviceLinkCommandTimeout
    {
      get
      {
        return _DeviceLinkCommandTimeout;
      }

      set
      {
        _DeviceLinkCommandTimeout = value;
      }
    }

    /// <summary>
    /// The stream-channel selector and the type, link, endianness and packet-size properties below
    /// it each have their own backing field. Reassigning the selector does not re-point any of
    /// them.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer DeviceStreamChannelSelector
    {
      get
      {
        return _DeviceStreamChannelSelector;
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
        return _DeviceStreamChannelType;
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
        return _DeviceStreamChannelLink;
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
        return _DeviceStreamChannelEndianness;
      }

      set
      {
        _DeviceStreamChannelEndianness = value;
      }
    }

    /// <summary>
    /// The packet size is kept as an Integer node reference. A caller that caches the returned
    /// object keeps using it even after this setter installs a different node.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer DeviceStreamChannelPacketSize
    {
      get
      {
        return _DeviceStreamChannelPacketSize;
      }

      set
      {
        _DeviceStreamChannelPacketSize = value;
      }
    }

    /// <summary>
    /// Reading this Command property hands back the node without executing it; the getter has no
    /// side effects. Nothing here pairs it with DeviceFeaturePersistenceEnd, so either field can be
    /// null or hold an unrelated node independently of the other.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command DeviceFeaturePersistenceStart
    {
      get
      {
        return _DeviceFeaturePersistenceStart;
      }

      set
      {
        _DeviceFeaturePersistenceStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command DeviceFeaturePersistenceEnd
    {
      get
      {
        return _DeviceFeaturePersistenceEnd;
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
        return _DeviceRegistersStreamingStart;
      }

      set
      {
        // Command nodes are stored like any other node. This setter runs neither the command it
        // replaces nor the one it installs.
        _DeviceRegistersStreamingStart = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command DeviceRegistersStreamingEnd
    {
      get
      {
        return _DeviceRegistersStreamingEnd;
      }

      set
      {
        _DeviceRegistersStreamingEnd = value;
      }
    }

    /// <summary>
    /// DeviceRegistersCheck and DeviceRegistersValid use separate fields. The BoolNode returned by
    /// DeviceRegistersValid comes back the same way whether or not anything was done with the Check
    /// command through this property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command DeviceRegistersCheck
    {
      get
      {
        return _DeviceRegistersCheck;
      }

      set
      {
        _DeviceRegistersCheck = value;
      }
    }

    public virtual SpinnakerNET.GenApi.BoolNode DeviceRegistersValid
    {
      get
      {
        return _DeviceRegistersValid;
      }

      set
      {
        _DeviceRegistersValid = value;
      }
    }

    /// <summary>
    /// Selector and frequency are independent fields. Assigning a new clock selector node leaves
    /// DeviceClockFrequency returning whatever Float node it held before.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration DeviceClockSelector
    {
      get
      {
        return _DeviceClockSelector;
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
        return _DeviceClockFrequency;
      }

      set
      {
        _DeviceClockFrequency = value;
      }
    }

    /// <summary>
    /// The serial-port selector and baud-rate properties each hold one Enumeration reference.
    /// Neither accessor reads or sets an entry, so no baud rate is chosen by assigning these
    /// properties.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration DeviceSerialPortSelector
    {
      get
      {
        return _DeviceSerialPortSelector;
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
        return _DeviceSerialPortBaudRate;
      }

      set
      {
        _DeviceSerialPortBaudRate = value;
      }
    }

    /// <summary>
    /// Reading Timestamp twice returns the same Integer object both times unless the setter ran in
    /// between. The getter does not latch or sample a time value of its own.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer Timestamp
    {
      get
      {
        return _Timestamp;
      }

      set
      {
        _Timestamp = value;
      }
    }

    /// <summary>
    /// Both tap properties store Enumeration references side by side, with no link between
    /// _SensorTaps and _SensorDigitizationTaps in this code.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration SensorTaps
    {
      get
      {
        return _SensorTaps;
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
        return _SensorDigitizationTaps;
      }

      set
      {
        _SensorDigitizationTaps = value;
      }
    }

    /// <summary>
    /// RegionSelector, RegionMode and RegionDestination are three unrelated fields as far as these
    /// accessors go. Changing the selector node does not change which mode or destination node is
    /// returned.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration RegionSelector
    {
      get
      {
        return _RegionSelector;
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
        return _RegionMode;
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
        return _RegionDestination;
      }

      set
      {
        _RegionDestination = value;
      }
    }

    /// <summary>
    /// ImageComponentSelector and ImageComponentEnable differ in node type (Enumeration versus
    /// BoolNode), but both are plain reference pass-throughs with no validation on assignment.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration ImageComponentSelector
    {
      get
      {
        return _ImageComponentSelector;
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
        return _ImageComponentEnable;
      }

      set
      {
        _ImageComponentEnable = value;
      }
    }

    /// <summary>
    /// Width, Height, OffsetX and OffsetY each have their own field. For example, after Width is
    /// set to a new node w2, the Width getter returns w2 while Height, OffsetX and OffsetY still
    /// return their earlier nodes. No size or offset arithmetic happens here.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer Width
    {
      get
      {
        return _Width;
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
        return _Height;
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
        return _OffsetX;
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
        return _OffsetY;
      }

      set
      {
        _OffsetY = value;
      }
    }

    /// <summary>
    /// LinePitch is stored as its own Integer reference and is not derived from Width or the pixel
    /// format by this accessor.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer LinePitch
    {
      get
      {
        return _LinePitch;
      }

      set
      {
        _LinePitch = value;
      }
    }

    /// <summary>
    /// The pixel-format info selector and the PixelFormatInfoID Integer node are held separately.
    /// Reading the ID property does not consult the selector.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration PixelFormatInfoSelector
    {
      get
      {
        return _PixelFormatInfoSelector;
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
        return _PixelFormatInfoID;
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
        return _Deinterlacing;
      }

      set
      {
        _Deinterlacing = value;
      }
    }

    /// <summary>
    /// The four compression properties use three node types: Enumeration for the rate and JPEG
    /// format options, Integer for quality and Float for bitrate. Each setter replaces only its own
    /// field.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration ImageCompressionRateOption
    {
      get
      {
        return _ImageCompressionRateOption;
      }

      set
      {
        _ImageCompressionRateOption = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer ImageCompressionQuality
    {
      get
      {
        return _ImageCompressionQuality;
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
        return _ImageCompressionBitrate;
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
        return _ImageCompressionJPEGFormatOption;
      }

      set
      {
        _ImageCompressionJPEGFormatOption = value;
      }
    }

    /// <summary>
    /// Getting AcquisitionAbort or AcquisitionArm returns a Command reference and performs no abort
    /// or arm. Because both are independent fields, one may be null while the other is set.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command AcquisitionAbort
    {
      get
      {
        return _AcquisitionAbort;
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
        return _AcquisitionArm;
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
        return _AcquisitionStatusSelector;
      }

      set
      {
        _AcquisitionStatusSelector = value;
      }
    }

    /// <summary>
    /// AcquisitionStatus returns its BoolNode regardless of what AcquisitionStatusSelector
    /// currently holds. The two are not linked here.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode AcquisitionStatus
    {
      get
      {
        return _AcquisitionStatus;
      }

      set
      {
        _AcquisitionStatus = value;
      }
    }

    /// <summary>
    /// TriggerDivider and TriggerMultiplier are separate Integer references. No ratio is computed
    /// or checked between them by these accessors.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer TriggerDivider
    {
      get
      {
        return _TriggerDivider;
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
        return _TriggerMultiplier;
      }

      set
      {
        _TriggerMultiplier = value;
      }
    }

    /// <summary>
    /// Exposure mode, selector and time are three independent fields. Assigning
    /// ExposureTimeSelector does not refresh or replace the ExposureTime Float node.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration ExposureTimeMode
    {
      get
      {
        return _ExposureTimeMode;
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
        return _ExposureTimeSelector;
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
        return _ExposureTime;
      }

      set
      {
        _ExposureTime = value;
      }
    }

    /// <summary>
    /// Gain is a Float node reference, while GainAutoBalance below it is an Enumeration. Replacing
    /// one leaves the other untouched.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float Gain
    {
      get
      {
        return _Gain;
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
        return _GainAutoBalance;
      }

      set
      {
        _GainAutoBalance = value;
      }
    }

    /// <summary>
    /// The black-level auto and auto-balance properties hold separate Enumeration nodes with no
    /// ordering requirement between their setters.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration BlackLevelAuto
    {
      get
      {
        return _BlackLevelAuto;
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
        return _BlackLevelAutoBalance;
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
        return _WhiteClipSelector;
      }

      set
      {
        _WhiteClipSelector = value;
      }
    }

    /// <summary>
    /// WhiteClip returns its Float node independently of WhiteClipSelector. Which clip the node
    /// refers to is not decided by this accessor.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float WhiteClip
    {
      get
      {
        return _WhiteClip;
      }

      set
      {
        _WhiteClip = value;
      }
    }

    /// <summary>
    /// The only Register-typed property here. Like the others, it stores and returns the reference
    /// as-is; any contents are reached only through the returned object, which this accessor never
    /// reads.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Register LUTValueAll
    {
      get
      {
        return _LUTValueAll;
      }

      set
      {
        _LUTValueAll = value;
      }
    }

    /// <summary>
    /// LineStatusAll and UserOutputValueAllMask are Integer node references. No bit masking or
    /// splitting of the value takes place in these accessors.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer LineStatusAll
    {
      get
      {
        return _LineStatusAll;
      }

      set
      {
        _LineStatusAll = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer UserOutputValueAllMask
    {
      get
      {
        return _UserOutputValueAllMask;
      }

      set
      {
        _UserOutputValueAllMask = value;
      }
    }

    /// <summary>
    /// CounterReset returns a Command node without executing a reset. Assigning null here makes
    /// later reads return null.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command CounterReset
    {
      get
      {
        return _CounterReset;
      }

      set
      {
        _CounterReset = value;
      }
    }

    /// <summary>
    /// The timer group (selector, duration, delay, reset, value, status, trigger source and
    /// activation) consists of eight independent fields. Reassigning TimerSelector leaves all the
    /// other timer properties on their previous nodes.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration TimerSelector
    {
      get
      {
        return _TimerSelector;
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
        return _TimerDuration;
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
        return _TimerDelay;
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
        return _TimerReset;
      }

      set
      {
        _TimerReset = value;
      }
    }

    /// <summary>
    /// TimerValue returns the stored Float object rather than a freshly read number. Repeated reads
    /// give the same reference until the setter changes it.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Float TimerValue
    {
      get
      {
        return _TimerValue;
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
        return _TimerStatus;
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
        return _TimerTriggerSource;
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
        return _TimerTriggerActivation;
      }

      set
      {
        _TimerTriggerActivation = value;
      }
    }

    /// <summary>
    /// The encoder properties that follow each keep their own backing field. Setting
    /// EncoderSelector does not change what EncoderSourceA, EncoderSourceB, EncoderMode or the
    /// others return.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration EncoderSelector
    {
      get
      {
        return _EncoderSelector;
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
        return _EncoderSourceA;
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
        return _EncoderSourceB;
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
        return _EncoderMode;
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
        return _EncoderDivider;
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
        return _EncoderOutputMode;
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
        return _EncoderStatus;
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
        return _EncoderTimeout;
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
        return _EncoderResetSource;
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
        return _EncoderResetActivation;
      }

      set
      {
        _EncoderResetActivation = value;
      }
    }

    /// <summary>
    /// EncoderReset is a Command reference, and getting it triggers nothing. EncoderValue and
    /// EncoderValueAtReset below are separate Integer nodes, and this Command does not touch either
    /// of them.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command EncoderReset
    {
      get
      {
        return _EncoderReset;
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
        return _EncoderValue;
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
        return _EncoderValueAtReset;
      }

      set
      {
        _EncoderValueAtReset = value;
      }
    }

    /// <summary>
    /// SoftwareSignalSelector and SoftwareSignalPulse are stored independently. Reading
    /// SoftwareSignalPulse does not emit a pulse.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration SoftwareSignalSelector
    {
      get
      {
        return _SoftwareSignalSelector;
      }

      set
      {
        _SoftwareSignalSelector = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Command SoftwareSignalPulse
    {
      get
      {
        return _SoftwareSignalPulse;
      }

      set
      {
        _SoftwareSignalPulse = value;
      }
    }

    /// <summary>
    /// Acquisition events appear as triplets: the event node, its Timestamp node and its FrameID
    /// node. Each of the three has its own field, so assigning one leaves the other two unchanged
    /// and no consistency between them is enforced.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTrigger
    {
      get
      {
        return _EventAcquisitionTrigger;
      }

      set
      {
        _EventAcquisitionTrigger = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTriggerTimestamp
    {
      get
      {
        return _EventAcquisitionTriggerTimestamp;
      }

      set
      {
        _EventAcquisitionTriggerTimestamp = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionTriggerFrameID
    {
      get
      {
        return _EventAcquisitionTriggerFrameID;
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
        return _EventAcquisitionStart;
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
        return _EventAcquisitionStartTimestamp;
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
        return _EventAcquisitionStartFrameID;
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
        return _EventAcquisitionEnd;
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
        return _EventAcquisitionEndTimestamp;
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
        return _EventAcquisitionEndFrameID;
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
        return _EventAcquisitionTransferStart;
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
        return _EventAcquisitionTransferStartTimestamp;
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
        return _EventAcquisitionTransferStartFrameID;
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
        return _EventAcquisitionTransferEnd;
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
        return _EventAcquisitionTransferEndTimestamp;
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
        return _EventAcquisitionTransferEndFrameID;
      }

      set
      {
        _EventAcquisitionTransferEndFrameID = value;
      }
    }

    /// <summary>
    /// The error event triplet follows the same three-field layout as the other acquisition events.
    /// A null in one field does not make the other two null.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventAcquisitionError
    {
      get
      {
        return _EventAcquisitionError;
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
        return _EventAcquisitionErrorTimestamp;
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
        return _EventAcquisitionErrorFrameID;
      }

      set
      {
        _EventAcquisitionErrorFrameID = value;
      }
    }

    /// <summary>
    /// Frame events (trigger, start, end, burst start and end, transfer start and end) each repeat
    /// the event, Timestamp and FrameID triplet as Integer nodes with separate storage.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventFrameTrigger
    {
      get
      {
        return _EventFrameTrigger;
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
        return _EventFrameTriggerTimestamp;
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
        return _EventFrameTriggerFrameID;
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
        return _EventFrameStart;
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
        return _EventFrameStartTimestamp;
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
        return _EventFrameStartFrameID;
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
        return _EventFrameEnd;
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
        return _EventFrameEndTimestamp;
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
        return _EventFrameEndFrameID;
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
        return _EventFrameBurstStart;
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
        return _EventFrameBurstStartTimestamp;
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
        return _EventFrameBurstStartFrameID;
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
        return _EventFrameBurstEnd;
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
        return _EventFrameBurstEndTimestamp;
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
        return _EventFrameBurstEndFrameID;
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
        return _EventFrameTransferStart;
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
        return _EventFrameTransferStartTimestamp;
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
        return _EventFrameTransferStartFrameID;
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
        return _EventFrameTransferEnd;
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
        return _EventFrameTransferEndTimestamp;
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
        return _EventFrameTransferEndFrameID;
      }

      set
      {
        _EventFrameTransferEndFrameID = value;
      }
    }

    /// <summary>
    /// The exposure-start event keeps the same triplet layout, and its three accessors are
    /// independent of the ExposureTime and ExposureTimeMode properties above.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventExposureStart
    {
      get
      {
        return _EventExposureStart;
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
        return _EventExposureStartTimestamp;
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
        return _EventExposureStartFrameID;
      }

      set
      {
        _EventExposureStartFrameID = value;
      }
    }

    /// <summary>
    /// The Stream0 events (transfer start, end, pause, resume and block start, end and trigger)
    /// reuse the triplet layout: seven events, each backed by three fields, for twenty-one
    /// properties in this group.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferStart
    {
      get
      {
        return _EventStream0TransferStart;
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
        return _EventStream0TransferStartTimestamp;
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
        return _EventStream0TransferStartFrameID;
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
        return _EventStream0TransferEnd;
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
        return _EventStream0TransferEndTimestamp;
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
        return _EventStream0TransferEndFrameID;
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
        return _EventStream0TransferPause;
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
        return _EventStream0TransferPauseTimestamp;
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
        return _EventStream0TransferPauseFrameID;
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
        return _EventStream0TransferResume;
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
        return _EventStream0TransferResumeTimestamp;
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
        return _EventStream0TransferResumeFrameID;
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
        return _EventStream0TransferBlockStart;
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
        return _EventStream0TransferBlockStartTimestamp;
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
        return _EventStream0TransferBlockStartFrameID;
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
        return _EventStream0TransferBlockEnd;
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
        return _EventStream0TransferBlockEndTimestamp;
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
        return _EventStream0TransferBlockEndFrameID;
      }

      set
      {
        _EventStream0TransferBlockEndFrameID = value;
      }
    }

    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockTrigger
    {
      get
      {
        return _EventStream0TransferBlockTrigger;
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
        return _EventStream0TransferBlockTriggerTimestamp;
      }

      set
      {
        _EventStream0TransferBlockTriggerTimestamp = value;
      }
    }

    /// <summary>
    /// The last property has the same shape as the rest: reading returns
    /// _EventStream0TransferBlockTriggerFrameID unchanged, and writing replaces it with no check or
    /// side effect.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer EventStream0TransferBlockTriggerFrameID
    {
      get
      {
        return _EventStream0TransferBlockTriggerFrameID;
      }

      set
      {
        _EventStream0TransferBlockTriggerFrameID = value;
      }
    }
  }
}
