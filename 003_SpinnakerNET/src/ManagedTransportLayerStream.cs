/*
 * Wraps a GenApi node map in typed node properties, one for each stream-level feature name, so
 * callers reach a feature through a property instead of a string lookup. The constructor runs
 * fifty-nine independent lookups in a fixed order. Each lookup asks the map for a node by name,
 * wraps the node's handle in the Integer, Enumeration, BoolNode, StringNode or Command wrapper
 * chosen for that name, and stores it through the public virtual property of the same name. A
 * lookup that finds nothing or throws leaves only that property null, so a partial map still
 * yields a usable object. The properties are plain field-backed accessors that callers may read or
 * overwrite at any time, and disposal follows the usual two-method pattern.
 */
namespace SpinnakerNET
{
  using System;
  using System.Runtime.InteropServices;
  using SpinnakerNET;
  using SpinnakerNET.GenApi;
  
  /// <summary>
  /// Holds no state beyond the fifty-nine node references it builds in its constructor. It
  /// implements IDisposable, but disposing changes none of the fields, so every property keeps
  /// returning the same reference after Dispose has run.
  /// </summary>
  public class ManagedTransportLayerStream : System.IDisposable
  {
    
    /// <summary>
    /// Backing field for StreamID and the only StringNode-typed member. Like every field here, it
    /// is written by the constructor through its property, may be null, and can later be replaced
    /// only through that property's setter.
    /// </summary>
    private SpinnakerNET.GenApi.StringNode streamID;
    
    /// <summary>
    /// One of four Enumeration-typed fields, with streamMode, streamBufferCountMode and
    /// streamBufferHandlingMode. It is null when the constructor could not obtain or wrap the
    /// StreamType node.
    /// </summary>
    private SpinnakerNET.GenApi.Enumeration streamType;
    
    private SpinnakerNET.GenApi.Enumeration streamMode;
    
    /// <summary>
    /// Integer-typed fields make up forty-nine of the fifty-nine fields. Each is reached only
    /// through its identically named property and is null when its own lookup failed, whatever
    /// happened to the others.
    /// </summary>
    private SpinnakerNET.GenApi.Integer streamBufferCountManual;
    
    private SpinnakerNET.GenApi.Integer streamBufferCountResult;
    
    private SpinnakerNET.GenApi.Integer streamBufferCountMax;
    
    /// <summary>
    /// Enumeration field whose constructor block sits between the StreamBufferCountMax and
    /// StreamBufferHandlingMode blocks. Fields are declared in the same order in which the
    /// constructor fills them.
    /// </summary>
    private SpinnakerNET.GenApi.Enumeration streamBufferCountMode;
    
    private SpinnakerNET.GenApi.Enumeration streamBufferHandlingMode;
    
    private SpinnakerNET.GenApi.Integer streamAnnounceBufferMinimum;
    
    private SpinnakerNET.GenApi.Integer streamAnnouncedBufferCount;
    
    private SpinnakerNET.GenApi.Integer streamStartedFrameCount;
    
    private SpinnakerNET.GenApi.Integer streamDeliveredFrameCount;
    
    private SpinnakerNET.GenApi.Integer streamReceivedFrameCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFrameCount;
    
    /// <summary>
    /// First of the fields whose names continue the StreamIncompleteFrame prefix with a further
    /// qualifier. Each has its own lookup, so any subset of them may be null at the same time.
    /// </summary>
    private SpinnakerNET.GenApi.Integer streamIncompleteFrameTimeoutCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFramePacketsMissingUnavailableCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFramePacketsMissingThresholdOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFrameResendRequestQueueOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFrameResendRequestsThresholdOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFrameTransferQueueOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFramePayloadTypeNotSupportedCount;
    
    private SpinnakerNET.GenApi.Integer streamIncompleteFramePayloadProcessingFailedCount;
    
    /// <summary>
    /// First of the five fields whose names begin with streamLostFrame. Nothing in this class links
    /// its value to the four that follow.
    /// </summary>
    private SpinnakerNET.GenApi.Integer streamLostFrameCount;
    
    private SpinnakerNET.GenApi.Integer streamLostFrameTrashedCount;
    
    private SpinnakerNET.GenApi.Integer streamLostFrameReceptionStorageOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamLostFrameReceptionQueueOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamLostFrameUserMessageQueueOverrunCount;
    
    private SpinnakerNET.GenApi.Integer streamDroppedFrameCount;
    
    private SpinnakerNET.GenApi.Integer streamInputBufferCount;
    
    private SpinnakerNET.GenApi.Integer streamOutputBufferCount;
    
    /// <summary>
    /// One of four BoolNode-typed fields, with streamCRCCheckEnable, streamPacketResendEnable and
    /// streamLogMessagesEnable.
    /// </summary>
    private SpinnakerNET.GenApi.BoolNode streamIsGrabbing;
    
    private SpinnakerNET.GenApi.Integer streamChunkCountMaximum;
    
    private SpinnakerNET.GenApi.Integer streamBufferAlignment;
    
    private SpinnakerNET.GenApi.BoolNode streamCRCCheckEnable;
    
    private SpinnakerNET.GenApi.Integer streamReceivedPacketCount;
    
    private SpinnakerNET.GenApi.Integer streamMissedPacketCount;
    
    private SpinnakerNET.GenApi.BoolNode streamPacketResendEnable;
    
    private SpinnakerNET.GenApi.Integer streamPacketResendTimeout;
    
    private SpinnakerNET.GenApi.Integer streamPacketResendMaxRequests;
    
    private SpinnakerNET.GenApi.Integer streamPacketResendRequestCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketResendRequestTimeoutCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketResendRequestedPacketCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketResendReceivedPacketCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsDuplicatedCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsTimeoutCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsNotYetAvailableCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsTemporarilyUnavailableCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsPerFrameCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsUnavailableCount;
    
    private SpinnakerNET.GenApi.Integer streamPacketsRejectedCount;
    
    /// <summary>
    /// First of six timing fields: Last, Min and Max for reception, then the same three for
    /// processing. All six are Integer wrappers, and each is filled independently.
    /// </summary>
    private SpinnakerNET.GenApi.Integer streamFrameReceptionTimeLast;
    
    private SpinnakerNET.GenApi.Integer streamFrameReceptionTimeMin;
    
    private SpinnakerNET.GenApi.Integer streamFrameReceptionTimeMax;
    
    private SpinnakerNET.GenApi.Integer streamFrameProcessingTimeLast;
    
    private SpinnakerNET.GenApi.Integer streamFrameProcessingTimeMin;
    
    private SpinnakerNET.GenApi.Integer streamFrameProcessingTimeMax;
    
    /// <summary>
    /// The only Command-typed field. It is null when the StreamResetCounters node was absent or
    /// could not be wrapped.
    /// </summary>
    private SpinnakerNET.GenApi.Command streamResetCounters;
    
    private SpinnakerNET.GenApi.BoolNode streamLogMessagesEnable;
    
    /// <summary>
    /// Last field in declaration order and the last node the constructor fetches.
    /// </summary>
    private SpinnakerNET.GenApi.Integer streamBlockTransferSize;

    /// <summary>
    /// Fills every property from pNodeMapTLDevice in fifty-nine try/catch blocks that share no
    /// results, so a failed lookup never prevents the later ones. Each property ends up holding
    /// either a new wrapper around the named node's handle or null. Any System.Exception raised
    /// inside a block's try is caught by that block. The assignments go through virtual properties,
    /// so a subclass that overrides a setter has its override run here, before the subclass's own
    /// constructor body has executed.
    /// </summary>
    public ManagedTransportLayerStream(SpinnakerNET.GenApi.NodeMap pNodeMapTLDevice)
    {
      // Reused by every block. Each lookup overwrites it before it is read, so no block examines a
      // node left by an earlier one. After a lookup that throws, it still holds the previous
      // block's node, but the catch path never reads it.
      SpinnakerNET.GenApi.Node node = null;
      // Typed locals, one per property. In its block, each receives either null or the new wrapper
      // and is then copied to the property. Both branches assign it, so the copy after the if/else
      // always has a defined value.
      SpinnakerNET.GenApi.Integer streamBlockTransferSizeNode;
      SpinnakerNET.GenApi.BoolNode streamLogMessagesEnableNode;
      SpinnakerNET.GenApi.Command streamResetCountersNode;
      SpinnakerNET.GenApi.Integer streamFrameProcessingTimeMaxNode;
      SpinnakerNET.GenApi.Integer streamFrameProcessingTimeMinNode;
      SpinnakerNET.GenApi.Integer streamFrameProcessingTimeLastNode;
      SpinnakerNET.GenApi.Integer streamFrameReceptionTimeMaxNode;
      SpinnakerNET.GenApi.Integer streamFrameReceptionTimeMinNode;
      SpinnakerNET.GenApi.Integer streamFrameReceptionTimeLastNode;
      SpinnakerNET.GenApi.Integer streamPacketsRejectedCountNode;
      SpinnakerNET.GenApi.Integer streamPacketsUnavailableCountNode;
      SpinnakerNET.GenApi.Integer streamPacketsPerFrameCountNode;
      SpinnakerNET.GenApi.Integer streamPacketsTemporarilyUnavailableCountNode;
      SpinnakerNET.GenApi.Integer streamPacketsNotYetAvailableCountNode;
      SpinnakerNET.GenApi.Integer streamPacketsTimeoutCountNode;
      SpinnakerNET.GenApi.Integer streamPacketsDuplicatedCountNode;
      SpinnakerNET.GenApi.Integer streamPacketResendReceivedPacketCountNode;
      SpinnakerNET.GenApi.Integer streamPacketResendRequestedPacketCountNode;
      SpinnakerNET.GenApi.Integer streamPacketResendRequestTimeoutCountNode;
      SpinnakerNET.GenApi.Integer streamPacketResendRequestCountNode;
      SpinnakerNET.GenApi.Integer streamPacketResendMaxRequestsNode;
      SpinnakerNET.GenApi.Integer streamPacketResendTimeoutNode;
      SpinnakerNET.GenApi.BoolNode streamPacketResendEnableNode;
      SpinnakerNET.GenApi.Integer streamMissedPacketCountNode;
      SpinnakerNET.GenApi.Integer streamReceivedPacketCountNode;
      SpinnakerNET.GenApi.BoolNode streamCRCCheckEnableNode;
      SpinnakerNET.GenApi.Integer streamBufferAlignmentNode;
      SpinnakerNET.GenApi.Integer streamChunkCountMaximumNode;
      SpinnakerNET.GenApi.BoolNode streamIsGrabbingNode;
      SpinnakerNET.GenApi.Integer streamOutputBufferCountNode;
      SpinnakerNET.GenApi.Integer streamInputBufferCountNode;
      SpinnakerNET.GenApi.Integer streamDroppedFrameCountNode;
      SpinnakerNET.GenApi.Integer streamLostFrameUserMessageQueueOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamLostFrameReceptionQueueOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamLostFrameReceptionStorageOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamLostFrameTrashedCountNode;
      SpinnakerNET.GenApi.Integer streamLostFrameCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFramePayloadProcessingFailedCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFramePayloadTypeNotSupportedCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFrameTransferQueueOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFrameResendRequestsThresholdOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFrameResendRequestQueueOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFramePacketsMissingThresholdOverrunCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFramePacketsMissingUnavailableCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFrameTimeoutCountNode;
      SpinnakerNET.GenApi.Integer streamIncompleteFrameCountNode;
      SpinnakerNET.GenApi.Integer streamReceivedFrameCountNode;
      SpinnakerNET.GenApi.Integer streamDeliveredFrameCountNode;
      SpinnakerNET.GenApi.Integer streamStartedFrameCountNode;
      SpinnakerNET.GenApi.Integer streamAnnouncedBufferCountNode;
      SpinnakerNET.GenApi.Integer streamAnnounceBufferMinimumNode;
      SpinnakerNET.GenApi.Enumeration streamBufferHandlingModeNode;
      SpinnakerNET.GenApi.Enumeration streamBufferCountModeNode;
      SpinnakerNET.GenApi.Integer streamBufferCountMaxNode;
      SpinnakerNET.GenApi.Integer streamBufferCountResultNode;
      SpinnakerNET.GenApi.Integer streamBufferCountManualNode;
      SpinnakerNET.GenApi.Enumeration streamModeNode;
      SpinnakerNET.GenApi.Enumeration streamTypeNode;
      SpinnakerNET.GenApi.StringNode streamIDNode;
      // Handle locals, written only in their block's else branch just before the wrapper is built
      // from them and read nowhere else. Their values do not outlive the constructor.
      System.IntPtr streamBlockTransferSizeHandle;
      System.IntPtr streamLogMessagesEnableHandle;
      System.IntPtr streamResetCountersHandle;
      System.IntPtr streamFrameProcessingTimeMaxHandle;
      System.IntPtr streamFrameProcessingTimeMinHandle;
      System.IntPtr streamFrameProcessingTimeLastHandle;
      System.IntPtr streamFrameReceptionTimeMaxHandle;
      System.IntPtr streamFrameReceptionTimeMinHandle;
      System.IntPtr streamFrameReceptionTimeLastHandle;
      System.IntPtr streamPacketsRejectedCountHandle;
      System.IntPtr streamPacketsUnavailableCountHandle;
      System.IntPtr streamPacketsPerFrameCountHandle;
      System.IntPtr streamPacketsTemporarilyUnavailableCountHandle;
      System.IntPtr streamPacketsNotYetAvailableCountHandle;
      System.IntPtr streamPacketsTimeoutCountHandle;
      System.IntPtr streamPacketsDuplicatedCountHandle;
      System.IntPtr streamPacketResendReceivedPacketCountHandle;
      System.IntPtr streamPacketResendRequestedPacketCountHandle;
      System.IntPtr streamPacketResendRequestTimeoutCountHandle;
      System.IntPtr streamPacketResendRequestCountHandle;
      System.IntPtr streamPacketResendMaxRequestsHandle;
      System.IntPtr streamPacketResendTimeoutHandle;
      System.IntPtr streamPacketResendEnableHandle;
      System.IntPtr streamMissedPacketCountHandle;
      System.IntPtr streamReceivedPacketCountHandle;
      System.IntPtr streamCRCCheckEnableHandle;
      System.IntPtr streamBufferAlignmentHandle;
      System.IntPtr streamChunkCountMaximumHandle;
      System.IntPtr streamIsGrabbingHandle;
      System.IntPtr streamOutputBufferCountHandle;
      System.IntPtr streamInputBufferCountHandle;
      System.IntPtr streamDroppedFrameCountHandle;
      System.IntPtr streamLostFrameUserMessageQueueOverrunCountHandle;
      System.IntPtr streamLostFrameReceptionQueueOverrunCountHandle;
      System.IntPtr streamLostFrameReceptionStorageOverrunCountHandle;
      System.IntPtr streamLostFrameTrashedCountHandle;
      System.IntPtr streamLostFrameCountHandle;
      System.IntPtr streamIncompleteFramePayloadProcessingFailedCountHandle;
      System.IntPtr streamIncompleteFramePayloadTypeNotSupportedCountHandle;
      System.IntPtr streamIncompleteFrameTransferQueueOverrunCountHandle;
      System.IntPtr streamIncompleteFrameResendRequestsThresholdOverrunCountHandle;
      System.IntPtr streamIncompleteFrameResendRequestQueueOverrunCountHandle;
      System.IntPtr streamIncompleteFramePacketsMissingThresholdOverrunCountHandle;
      System.IntPtr streamIncompleteFramePacketsMissingUnavailableCountHandle;
      System.IntPtr streamIncompleteFrameTimeoutCountHandle;
      System.IntPtr streamIncompleteFrameCountHandle;
      System.IntPtr streamReceivedFrameCountHandle;
      System.IntPtr streamDeliveredFrameCountHandle;
      System.IntPtr streamStartedFrameCountHandle;
      System.IntPtr streamAnnouncedBufferCountHandle;
      System.IntPtr streamAnnounceBufferMinimumHandle;
      System.IntPtr streamBufferHandlingModeHandle;
      System.IntPtr streamBufferCountModeHandle;
      System.IntPtr streamBufferCountMaxHandle;
      System.IntPtr streamBufferCountResultHandle;
      System.IntPtr streamBufferCountManualHandle;
      System.IntPtr streamModeHandle;
      System.IntPtr streamTypeHandle;
      System.IntPtr streamIDHandle;
      // Sets the pattern that all fifty-nine blocks follow: look up the name, test for null, wrap
      // the handle, store the result through the property, and store null instead if anything in
      // the try throws.
      try
      {
        // Asks for the general Node type rather than a wrapper type. Which wrapper the node
        // becomes is decided only by the constructor that the else branch calls.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamID");
        // Trace for a map with no StreamID node, when the lookup yields null: the local becomes
        // null, the property is set to null, and control moves straight on to the StreamType
        // block.
        if ((node == null))
        {
          streamIDNode = null;
        }
        else
        {
          // The wrapper is built from the node's Handle rather than from the Node object, and is
          // paired with the same map that was searched.
          streamIDHandle = node.Handle;
          streamIDNode = new SpinnakerNET.GenApi.StringNode(pNodeMapTLDevice, streamIDHandle);
        }
        // Stores through the virtual StreamID setter rather than writing the streamID field
        // directly, so an overriding setter sees the new value.
        this.StreamID = streamIDNode;
      }
      catch (System.Exception)
      {
        // Reached if the lookup, the Handle read, the wrapper constructor or the setter throws. It
        // calls the same setter again, now with null. That second call is outside any try, so if
        // an overriding setter threw the first time and throws again here, the exception leaves
        // the constructor.
        this.StreamID = null;
      }
      try
      {
        // First of the four Enumeration lookups. Nothing here checks what kind of node was found:
        // a node named StreamType is wrapped as Enumeration, and the property is null only if that
        // constructor throws.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamType");
        if ((node == null))
        {
          streamTypeNode = null;
        }
        else
        {
          streamTypeHandle = node.Handle;
          streamTypeNode = new SpinnakerNET.GenApi.Enumeration(pNodeMapTLDevice, streamTypeHandle);
        }
        this.StreamType = streamTypeNode;
      }
      catch (System.Exception)
      {
        this.StreamType = null;
      }
      try
      {
        // Runs whether or not the StreamType block succeeded. No block reads another block's
        // property, so the blocks can be reordered without changing any result.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamMode");
        if ((node == null))
        {
          streamModeNode = null;
        }
        else
        {
          streamModeHandle = node.Handle;
          streamModeNode = new SpinnakerNET.GenApi.Enumeration(pNodeMapTLDevice, streamModeHandle);
        }
        this.StreamMode = streamModeNode;
      }
      catch (System.Exception)
      {
        this.StreamMode = null;
      }
      try
      {
        // First Integer lookup. The Integer blocks that follow differ from this one only in the
        // name string, the local variable names and the target property.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBufferCountManual");
        if ((node == null))
        {
          streamBufferCountManualNode = null;
        }
        else
        {
          streamBufferCountManualHandle = node.Handle;
          streamBufferCountManualNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamBufferCountManualHandle);
        }
        this.StreamBufferCountManual = streamBufferCountManualNode;
      }
      catch (System.Exception)
      {
        this.StreamBufferCountManual = null;
      }
      try
      {
        // Example of independent results: if StreamBufferCountResult is present but
        // StreamBufferCountManual was missing, this property gets its wrapper while
        // StreamBufferCountManual stays null. Callers cannot assume that related properties are
        // null together.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBufferCountResult");
        if ((node == null))
        {
          streamBufferCountResultNode = null;
        }
        else
        {
          streamBufferCountResultHandle = node.Handle;
          streamBufferCountResultNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamBufferCountResultHandle);
        }
        this.StreamBufferCountResult = streamBufferCountResultNode;
      }
      catch (System.Exception)
      {
        this.StreamBufferCountResult = null;
      }
      try
      {
        // In every block the string passed to GetNode is spelled exactly like the property it
        // fills. Adding a feature therefore means adding a field, a property, two locals and one
        // more block, all with the same spelling.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBufferCountMax");
        if ((node == null))
        {
          streamBufferCountMaxNode = null;
        }
        else
        {
          streamBufferCountMaxHandle = node.Handle;
          streamBufferCountMaxNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamBufferCountMaxHandle);
        }
        this.StreamBufferCountMax = streamBufferCountMaxNode;
      }
      catch (System.Exception)
      {
        this.StreamBufferCountMax = null;
      }
      try
      {
        // Only the node's absence is tested. Nothing checks whether the node can be read or
        // written, so any code that uses the property must check that itself.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBufferCountMode");
        if ((node == null))
        {
          streamBufferCountModeNode = null;
        }
        else
        {
          streamBufferCountModeHandle = node.Handle;
          streamBufferCountModeNode = new SpinnakerNET.GenApi.Enumeration(pNodeMapTLDevice, streamBufferCountModeHandle);
        }
        this.StreamBufferCountMode = streamBufferCountModeNode;
      }
      catch (System.Exception)
      {
        this.StreamBufferCountMode = null;
      }
      try
      {
        // Last of the four Enumeration blocks. This wrapper receives the same map instance as
        // every other wrapper created in the constructor.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBufferHandlingMode");
        if ((node == null))
        {
          streamBufferHandlingModeNode = null;
        }
        else
        {
          streamBufferHandlingModeHandle = node.Handle;
          streamBufferHandlingModeNode = new SpinnakerNET.GenApi.Enumeration(pNodeMapTLDevice, streamBufferHandlingModeHandle);
        }
        this.StreamBufferHandlingMode = streamBufferHandlingModeNode;
      }
      catch (System.Exception)
      {
        this.StreamBufferHandlingMode = null;
      }
      try
      {
        // Catch-path example: if reading node.Handle or constructing the Integer wrapper throws
        // here, the property assignment inside the try is skipped and the catch sets
        // StreamAnnounceBufferMinimum to null.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamAnnounceBufferMinimum");
        if ((node == null))
        {
          streamAnnounceBufferMinimumNode = null;
        }
        else
        {
          streamAnnounceBufferMinimumHandle = node.Handle;
          streamAnnounceBufferMinimumNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamAnnounceBufferMinimumHandle);
        }
        this.StreamAnnounceBufferMinimum = streamAnnounceBufferMinimumNode;
      }
      catch (System.Exception)
      {
        this.StreamAnnounceBufferMinimum = null;
      }
      try
      {
        // No node value is read during construction. The constructor only wraps the handle, so
        // every value comes from the wrapper later, when a caller uses it.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamAnnouncedBufferCount");
        if ((node == null))
        {
          streamAnnouncedBufferCountNode = null;
        }
        else
        {
          streamAnnouncedBufferCountHandle = node.Handle;
          streamAnnouncedBufferCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamAnnouncedBufferCountHandle);
        }
        this.StreamAnnouncedBufferCount = streamAnnouncedBufferCountNode;
      }
      catch (System.Exception)
      {
        this.StreamAnnouncedBufferCount = null;
      }
      try
      {
        // Every block from here through StreamFrameProcessingTimeMax builds an Integer wrapper,
        // except the BoolNode blocks for StreamIsGrabbing, StreamCRCCheckEnable and
        // StreamPacketResendEnable.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamStartedFrameCount");
        if ((node == null))
        {
          streamStartedFrameCountNode = null;
        }
        else
        {
          streamStartedFrameCountHandle = node.Handle;
          streamStartedFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamStartedFrameCountHandle);
        }
        this.StreamStartedFrameCount = streamStartedFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamStartedFrameCount = null;
      }
      try
      {
        // Each block keeps its own local inside its own try. An exception here cannot undo
        // StreamStartedFrameCount, which the block above has already stored.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamDeliveredFrameCount");
        if ((node == null))
        {
          streamDeliveredFrameCountNode = null;
        }
        else
        {
          streamDeliveredFrameCountHandle = node.Handle;
          streamDeliveredFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamDeliveredFrameCountHandle);
        }
        this.StreamDeliveredFrameCount = streamDeliveredFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamDeliveredFrameCount = null;
      }
      try
      {
        // Same steps as the block above. The lookup name and the property name change together,
        // with the same spelling.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamReceivedFrameCount");
        if ((node == null))
        {
          streamReceivedFrameCountNode = null;
        }
        else
        {
          streamReceivedFrameCountHandle = node.Handle;
          streamReceivedFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamReceivedFrameCountHandle);
        }
        this.StreamReceivedFrameCount = streamReceivedFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamReceivedFrameCount = null;
      }
      try
      {
        // Begins a run of nine blocks whose names start with StreamIncompleteFrame. They are
        // separate lookups, and nothing here sums them or compares them with this first one.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFrameCount");
        if ((node == null))
        {
          streamIncompleteFrameCountNode = null;
        }
        else
        {
          streamIncompleteFrameCountHandle = node.Handle;
          streamIncompleteFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFrameCountHandle);
        }
        this.StreamIncompleteFrameCount = streamIncompleteFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFrameCount = null;
      }
      try
      {
        // A null result here changes nothing in the other StreamIncompleteFrame properties. Each
        // one depends only on its own lookup.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFrameTimeoutCount");
        if ((node == null))
        {
          streamIncompleteFrameTimeoutCountNode = null;
        }
        else
        {
          streamIncompleteFrameTimeoutCountHandle = node.Handle;
          streamIncompleteFrameTimeoutCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFrameTimeoutCountHandle);
        }
        this.StreamIncompleteFrameTimeoutCount = streamIncompleteFrameTimeoutCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFrameTimeoutCount = null;
      }
      try
      {
        // The long name is passed exactly as written, so the map must contain a node under that
        // full name for the property to be non-null.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFramePacketsMissingUnavailableCount");
        if ((node == null))
        {
          streamIncompleteFramePacketsMissingUnavailableCountNode = null;
        }
        else
        {
          streamIncompleteFramePacketsMissingUnavailableCountHandle = node.Handle;
          streamIncompleteFramePacketsMissingUnavailableCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFramePacketsMissingUnavailableCountHandle);
        }
        this.StreamIncompleteFramePacketsMissingUnavailableCount = streamIncompleteFramePacketsMissingUnavailableCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFramePacketsMissingUnavailableCount = null;
      }
      try
      {
        // Built as an Integer wrapper like its neighbours. The wrapper type is fixed by this
        // constructor call, not by the node that is found.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFramePacketsMissingThresholdOverrunCount");
        if ((node == null))
        {
          streamIncompleteFramePacketsMissingThresholdOverrunCountNode = null;
        }
        else
        {
          streamIncompleteFramePacketsMissingThresholdOverrunCountHandle = node.Handle;
          streamIncompleteFramePacketsMissingThresholdOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFramePacketsMissingThresholdOverrunCountHandle);
        }
        this.StreamIncompleteFramePacketsMissingThresholdOverrunCount = streamIncompleteFramePacketsMissingThresholdOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFramePacketsMissingThresholdOverrunCount = null;
      }
      try
      {
        // The name in this block contains Request in the singular. The next block's name contains
        // Requests, and each string is passed as written, so they are two separate lookups.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFrameResendRequestQueueOverrunCount");
        if ((node == null))
        {
          streamIncompleteFrameResendRequestQueueOverrunCountNode = null;
        }
        else
        {
          streamIncompleteFrameResendRequestQueueOverrunCountHandle = node.Handle;
          streamIncompleteFrameResendRequestQueueOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFrameResendRequestQueueOverrunCountHandle);
        }
        this.StreamIncompleteFrameResendRequestQueueOverrunCount = streamIncompleteFrameResendRequestQueueOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFrameResendRequestQueueOverrunCount = null;
      }
      try
      {
        // Name spelled with Requests. See the block above for the singular spelling that sits next
        // to it.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFrameResendRequestsThresholdOverrunCount");
        if ((node == null))
        {
          streamIncompleteFrameResendRequestsThresholdOverrunCountNode = null;
        }
        else
        {
          streamIncompleteFrameResendRequestsThresholdOverrunCountHandle = node.Handle;
          streamIncompleteFrameResendRequestsThresholdOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFrameResendRequestsThresholdOverrunCountHandle);
        }
        this.StreamIncompleteFrameResendRequestsThresholdOverrunCount = streamIncompleteFrameResendRequestsThresholdOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFrameResendRequestsThresholdOverrunCount = null;
      }
      try
      {
        // If this lookup throws, the exception is consumed by this block's catch and the next
        // block still runs.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFrameTransferQueueOverrunCount");
        if ((node == null))
        {
          streamIncompleteFrameTransferQueueOverrunCountNode = null;
        }
        else
        {
          streamIncompleteFrameTransferQueueOverrunCountHandle = node.Handle;
          streamIncompleteFrameTransferQueueOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFrameTransferQueueOverrunCountHandle);
        }
        this.StreamIncompleteFrameTransferQueueOverrunCount = streamIncompleteFrameTransferQueueOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFrameTransferQueueOverrunCount = null;
      }
      try
      {
        // Stored through the virtual setter, like every block, so any overriding setter also runs
        // for this property.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFramePayloadTypeNotSupportedCount");
        if ((node == null))
        {
          streamIncompleteFramePayloadTypeNotSupportedCountNode = null;
        }
        else
        {
          streamIncompleteFramePayloadTypeNotSupportedCountHandle = node.Handle;
          streamIncompleteFramePayloadTypeNotSupportedCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFramePayloadTypeNotSupportedCountHandle);
        }
        this.StreamIncompleteFramePayloadTypeNotSupportedCount = streamIncompleteFramePayloadTypeNotSupportedCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFramePayloadTypeNotSupportedCount = null;
      }
      try
      {
        // Last of the nine StreamIncompleteFrame blocks. After it, construction continues with the
        // lost-frame names.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIncompleteFramePayloadProcessingFailedCount");
        if ((node == null))
        {
          streamIncompleteFramePayloadProcessingFailedCountNode = null;
        }
        else
        {
          streamIncompleteFramePayloadProcessingFailedCountHandle = node.Handle;
          streamIncompleteFramePayloadProcessingFailedCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamIncompleteFramePayloadProcessingFailedCountHandle);
        }
        this.StreamIncompleteFramePayloadProcessingFailedCount = streamIncompleteFramePayloadProcessingFailedCountNode;
      }
      catch (System.Exception)
      {
        this.StreamIncompleteFramePayloadProcessingFailedCount = null;
      }
      try
      {
        // Begins the five blocks whose names start with StreamLostFrame, all built as Integer
        // wrappers.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamLostFrameCount");
        if ((node == null))
        {
          streamLostFrameCountNode = null;
        }
        else
        {
          streamLostFrameCountHandle = node.Handle;
          streamLostFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamLostFrameCountHandle);
        }
        this.StreamLostFrameCount = streamLostFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamLostFrameCount = null;
      }
      try
      {
        // Independent of StreamLostFrameCount above. Either property can be null while the other
        // holds a wrapper.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamLostFrameTrashedCount");
        if ((node == null))
        {
          streamLostFrameTrashedCountNode = null;
        }
        else
        {
          streamLostFrameTrashedCountHandle = node.Handle;
          streamLostFrameTrashedCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamLostFrameTrashedCountHandle);
        }
        this.StreamLostFrameTrashedCount = streamLostFrameTrashedCountNode;
      }
      catch (System.Exception)
      {
        this.StreamLostFrameTrashedCount = null;
      }
      try
      {
        // Overwrites the shared node variable before reading it, so the
        // StreamLostFrameTrashedCount node from the previous block never affects this result.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamLostFrameReceptionStorageOverrunCount");
        if ((node == null))
        {
          streamLostFrameReceptionStorageOverrunCountNode = null;
        }
        else
        {
          streamLostFrameReceptionStorageOverrunCountHandle = node.Handle;
          streamLostFrameReceptionStorageOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamLostFrameReceptionStorageOverrunCountHandle);
        }
        this.StreamLostFrameReceptionStorageOverrunCount = streamLostFrameReceptionStorageOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamLostFrameReceptionStorageOverrunCount = null;
      }
      try
      {
        // A null from the lookup takes the short branch, and the property is set to null without
        // any handle being read.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamLostFrameReceptionQueueOverrunCount");
        if ((node == null))
        {
          streamLostFrameReceptionQueueOverrunCountNode = null;
        }
        else
        {
          streamLostFrameReceptionQueueOverrunCountHandle = node.Handle;
          streamLostFrameReceptionQueueOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamLostFrameReceptionQueueOverrunCountHandle);
        }
        this.StreamLostFrameReceptionQueueOverrunCount = streamLostFrameReceptionQueueOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamLostFrameReceptionQueueOverrunCount = null;
      }
      try
      {
        // Last of the five StreamLostFrame blocks.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamLostFrameUserMessageQueueOverrunCount");
        if ((node == null))
        {
          streamLostFrameUserMessageQueueOverrunCountNode = null;
        }
        else
        {
          streamLostFrameUserMessageQueueOverrunCountHandle = node.Handle;
          streamLostFrameUserMessageQueueOverrunCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamLostFrameUserMessageQueueOverrunCountHandle);
        }
        this.StreamLostFrameUserMessageQueueOverrunCount = streamLostFrameUserMessageQueueOverrunCountNode;
      }
      catch (System.Exception)
      {
        this.StreamLostFrameUserMessageQueueOverrunCount = null;
      }
      try
      {
        // Integer block with the same null and exception handling as every other block.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamDroppedFrameCount");
        if ((node == null))
        {
          streamDroppedFrameCountNode = null;
        }
        else
        {
          streamDroppedFrameCountHandle = node.Handle;
          streamDroppedFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamDroppedFrameCountHandle);
        }
        this.StreamDroppedFrameCount = streamDroppedFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamDroppedFrameCount = null;
      }
      try
      {
        // First of two blocks whose names differ only in Input and Output. They are looked up
        // separately, so one can be present without the other.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamInputBufferCount");
        if ((node == null))
        {
          streamInputBufferCountNode = null;
        }
        else
        {
          streamInputBufferCountHandle = node.Handle;
          streamInputBufferCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamInputBufferCountHandle);
        }
        this.StreamInputBufferCount = streamInputBufferCountNode;
      }
      catch (System.Exception)
      {
        this.StreamInputBufferCount = null;
      }
      try
      {
        // Second of the pair started by StreamInputBufferCount.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamOutputBufferCount");
        if ((node == null))
        {
          streamOutputBufferCountNode = null;
        }
        else
        {
          streamOutputBufferCountHandle = node.Handle;
          streamOutputBufferCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamOutputBufferCountHandle);
        }
        this.StreamOutputBufferCount = streamOutputBufferCountNode;
      }
      catch (System.Exception)
      {
        this.StreamOutputBufferCount = null;
      }
      try
      {
        // First BoolNode block. The wrapper is still built from the handle and the map, like the
        // Integer and Enumeration blocks.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamIsGrabbing");
        if ((node == null))
        {
          streamIsGrabbingNode = null;
        }
        else
        {
          streamIsGrabbingHandle = node.Handle;
          streamIsGrabbingNode = new SpinnakerNET.GenApi.BoolNode(pNodeMapTLDevice, streamIsGrabbingHandle);
        }
        this.StreamIsGrabbing = streamIsGrabbingNode;
      }
      catch (System.Exception)
      {
        this.StreamIsGrabbing = null;
      }
      try
      {
        // Integer block placed between the StreamIsGrabbing and StreamBufferAlignment blocks, in
        // the same order as the fields.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamChunkCountMaximum");
        if ((node == null))
        {
          streamChunkCountMaximumNode = null;
        }
        else
        {
          streamChunkCountMaximumHandle = node.Handle;
          streamChunkCountMaximumNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamChunkCountMaximumHandle);
        }
        this.StreamChunkCountMaximum = streamChunkCountMaximumNode;
      }
      catch (System.Exception)
      {
        this.StreamChunkCountMaximum = null;
      }
      try
      {
        // The node is only wrapped here; no value is read from it or written to it during
        // construction.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBufferAlignment");
        if ((node == null))
        {
          streamBufferAlignmentNode = null;
        }
        else
        {
          streamBufferAlignmentHandle = node.Handle;
          streamBufferAlignmentNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamBufferAlignmentHandle);
        }
        this.StreamBufferAlignment = streamBufferAlignmentNode;
      }
      catch (System.Exception)
      {
        this.StreamBufferAlignment = null;
      }
      try
      {
        // Second BoolNode block. A missing node leaves StreamCRCCheckEnable null rather than
        // holding a wrapper with a default value.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamCRCCheckEnable");
        if ((node == null))
        {
          streamCRCCheckEnableNode = null;
        }
        else
        {
          streamCRCCheckEnableHandle = node.Handle;
          streamCRCCheckEnableNode = new SpinnakerNET.GenApi.BoolNode(pNodeMapTLDevice, streamCRCCheckEnableHandle);
        }
        this.StreamCRCCheckEnable = streamCRCCheckEnableNode;
      }
      catch (System.Exception)
      {
        this.StreamCRCCheckEnable = null;
      }
      try
      {
        // First of two packet-count blocks, before the resend-related names.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamReceivedPacketCount");
        if ((node == null))
        {
          streamReceivedPacketCountNode = null;
        }
        else
        {
          streamReceivedPacketCountHandle = node.Handle;
          streamReceivedPacketCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamReceivedPacketCountHandle);
        }
        this.StreamReceivedPacketCount = streamReceivedPacketCountNode;
      }
      catch (System.Exception)
      {
        this.StreamReceivedPacketCount = null;
      }
      try
      {
        // Set independently of StreamReceivedPacketCount, so a caller that compares the two must
        // null-check both.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamMissedPacketCount");
        if ((node == null))
        {
          streamMissedPacketCountNode = null;
        }
        else
        {
          streamMissedPacketCountHandle = node.Handle;
          streamMissedPacketCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamMissedPacketCountHandle);
        }
        this.StreamMissedPacketCount = streamMissedPacketCountNode;
      }
      catch (System.Exception)
      {
        this.StreamMissedPacketCount = null;
      }
      try
      {
        // Third BoolNode block, and the first of eight blocks whose names start with
        // StreamPacketResend.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendEnable");
        if ((node == null))
        {
          streamPacketResendEnableNode = null;
        }
        else
        {
          streamPacketResendEnableHandle = node.Handle;
          streamPacketResendEnableNode = new SpinnakerNET.GenApi.BoolNode(pNodeMapTLDevice, streamPacketResendEnableHandle);
        }
        this.StreamPacketResendEnable = streamPacketResendEnableNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendEnable = null;
      }
      try
      {
        // Integer block. Whether resending is enabled has no effect on whether this property is
        // filled, because no block reads another block's result.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendTimeout");
        if ((node == null))
        {
          streamPacketResendTimeoutNode = null;
        }
        else
        {
          streamPacketResendTimeoutHandle = node.Handle;
          streamPacketResendTimeoutNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketResendTimeoutHandle);
        }
        this.StreamPacketResendTimeout = streamPacketResendTimeoutNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendTimeout = null;
      }
      try
      {
        // Wrapped as Integer. Any check on the range of values it accepts is left to the wrapper
        // and to whoever uses it.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendMaxRequests");
        if ((node == null))
        {
          streamPacketResendMaxRequestsNode = null;
        }
        else
        {
          streamPacketResendMaxRequestsHandle = node.Handle;
          streamPacketResendMaxRequestsNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketResendMaxRequestsHandle);
        }
        this.StreamPacketResendMaxRequests = streamPacketResendMaxRequestsNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendMaxRequests = null;
      }
      try
      {
        // One of several resend-count blocks, each holding its own wrapper.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendRequestCount");
        if ((node == null))
        {
          streamPacketResendRequestCountNode = null;
        }
        else
        {
          streamPacketResendRequestCountHandle = node.Handle;
          streamPacketResendRequestCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketResendRequestCountHandle);
        }
        this.StreamPacketResendRequestCount = streamPacketResendRequestCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendRequestCount = null;
      }
      try
      {
        // Same lookup-and-wrap steps, under its own name.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendRequestTimeoutCount");
        if ((node == null))
        {
          streamPacketResendRequestTimeoutCountNode = null;
        }
        else
        {
          streamPacketResendRequestTimeoutCountHandle = node.Handle;
          streamPacketResendRequestTimeoutCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketResendRequestTimeoutCountHandle);
        }
        this.StreamPacketResendRequestTimeoutCount = streamPacketResendRequestTimeoutCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendRequestTimeoutCount = null;
      }
      try
      {
        // The name contains RequestedPacket. The block two below uses ReceivedPacket, and each
        // string is passed as written.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendRequestedPacketCount");
        if ((node == null))
        {
          streamPacketResendRequestedPacketCountNode = null;
        }
        else
        {
          streamPacketResendRequestedPacketCountHandle = node.Handle;
          streamPacketResendRequestedPacketCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketResendRequestedPacketCountHandle);
        }
        this.StreamPacketResendRequestedPacketCount = streamPacketResendRequestedPacketCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendRequestedPacketCount = null;
      }
      try
      {
        // Last of the eight StreamPacketResend blocks.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketResendReceivedPacketCount");
        if ((node == null))
        {
          streamPacketResendReceivedPacketCountNode = null;
        }
        else
        {
          streamPacketResendReceivedPacketCountHandle = node.Handle;
          streamPacketResendReceivedPacketCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketResendReceivedPacketCountHandle);
        }
        this.StreamPacketResendReceivedPacketCount = streamPacketResendReceivedPacketCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketResendReceivedPacketCount = null;
      }
      try
      {
        // Begins the blocks whose names start with StreamPackets, the plural form. These are
        // different strings from the StreamPacket names above.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsDuplicatedCount");
        if ((node == null))
        {
          streamPacketsDuplicatedCountNode = null;
        }
        else
        {
          streamPacketsDuplicatedCountHandle = node.Handle;
          streamPacketsDuplicatedCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsDuplicatedCountHandle);
        }
        this.StreamPacketsDuplicatedCount = streamPacketsDuplicatedCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsDuplicatedCount = null;
      }
      try
      {
        // Integer block. Its catch affects only StreamPacketsTimeoutCount.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsTimeoutCount");
        if ((node == null))
        {
          streamPacketsTimeoutCountNode = null;
        }
        else
        {
          streamPacketsTimeoutCountHandle = node.Handle;
          streamPacketsTimeoutCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsTimeoutCountHandle);
        }
        this.StreamPacketsTimeoutCount = streamPacketsTimeoutCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsTimeoutCount = null;
      }
      try
      {
        // Each lookup is a separate call on the map, so the cost of construction grows with the
        // number of blocks, whether or not the nodes exist.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsNotYetAvailableCount");
        if ((node == null))
        {
          streamPacketsNotYetAvailableCountNode = null;
        }
        else
        {
          streamPacketsNotYetAvailableCountHandle = node.Handle;
          streamPacketsNotYetAvailableCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsNotYetAvailableCountHandle);
        }
        this.StreamPacketsNotYetAvailableCount = streamPacketsNotYetAvailableCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsNotYetAvailableCount = null;
      }
      try
      {
        // A failure here leaves StreamPacketsNotYetAvailableCount, which was stored above, as it
        // is.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsTemporarilyUnavailableCount");
        if ((node == null))
        {
          streamPacketsTemporarilyUnavailableCountNode = null;
        }
        else
        {
          streamPacketsTemporarilyUnavailableCountHandle = node.Handle;
          streamPacketsTemporarilyUnavailableCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsTemporarilyUnavailableCountHandle);
        }
        this.StreamPacketsTemporarilyUnavailableCount = streamPacketsTemporarilyUnavailableCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsTemporarilyUnavailableCount = null;
      }
      try
      {
        // Wrapped as Integer like the other StreamPackets names, with no check on the node's kind.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsPerFrameCount");
        if ((node == null))
        {
          streamPacketsPerFrameCountNode = null;
        }
        else
        {
          streamPacketsPerFrameCountHandle = node.Handle;
          streamPacketsPerFrameCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsPerFrameCountHandle);
        }
        this.StreamPacketsPerFrameCount = streamPacketsPerFrameCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsPerFrameCount = null;
      }
      try
      {
        // The short name StreamPacketsUnavailableCount is a separate string from
        // StreamPacketsTemporarilyUnavailableCount above and is looked up on its own.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsUnavailableCount");
        if ((node == null))
        {
          streamPacketsUnavailableCountNode = null;
        }
        else
        {
          streamPacketsUnavailableCountHandle = node.Handle;
          streamPacketsUnavailableCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsUnavailableCountHandle);
        }
        this.StreamPacketsUnavailableCount = streamPacketsUnavailableCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsUnavailableCount = null;
      }
      try
      {
        // Last of the StreamPackets blocks before the timing blocks begin.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamPacketsRejectedCount");
        if ((node == null))
        {
          streamPacketsRejectedCountNode = null;
        }
        else
        {
          streamPacketsRejectedCountHandle = node.Handle;
          streamPacketsRejectedCountNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamPacketsRejectedCountHandle);
        }
        this.StreamPacketsRejectedCount = streamPacketsRejectedCountNode;
      }
      catch (System.Exception)
      {
        this.StreamPacketsRejectedCount = null;
      }
      try
      {
        // Begins the six timing blocks: Last, Min and Max for reception, then the same for
        // processing. Each is an independent Integer lookup, so Min and Max can be present while
        // Last is null.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamFrameReceptionTimeLast");
        if ((node == null))
        {
          streamFrameReceptionTimeLastNode = null;
        }
        else
        {
          streamFrameReceptionTimeLastHandle = node.Handle;
          streamFrameReceptionTimeLastNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamFrameReceptionTimeLastHandle);
        }
        this.StreamFrameReceptionTimeLast = streamFrameReceptionTimeLastNode;
      }
      catch (System.Exception)
      {
        this.StreamFrameReceptionTimeLast = null;
      }
      try
      {
        // Reception minimum, independent of the last and maximum blocks beside it.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamFrameReceptionTimeMin");
        if ((node == null))
        {
          streamFrameReceptionTimeMinNode = null;
        }
        else
        {
          streamFrameReceptionTimeMinHandle = node.Handle;
          streamFrameReceptionTimeMinNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamFrameReceptionTimeMinHandle);
        }
        this.StreamFrameReceptionTimeMin = streamFrameReceptionTimeMinNode;
      }
      catch (System.Exception)
      {
        this.StreamFrameReceptionTimeMin = null;
      }
      try
      {
        // Closes the three reception timing blocks.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamFrameReceptionTimeMax");
        if ((node == null))
        {
          streamFrameReceptionTimeMaxNode = null;
        }
        else
        {
          streamFrameReceptionTimeMaxHandle = node.Handle;
          streamFrameReceptionTimeMaxNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamFrameReceptionTimeMaxHandle);
        }
        this.StreamFrameReceptionTimeMax = streamFrameReceptionTimeMaxNode;
      }
      catch (System.Exception)
      {
        this.StreamFrameReceptionTimeMax = null;
      }
      try
      {
        // Begins the three processing timing blocks, which follow the same order as the reception
        // ones.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamFrameProcessingTimeLast");
        if ((node == null))
        {
          streamFrameProcessingTimeLastNode = null;
        }
        else
        {
          streamFrameProcessingTimeLastHandle = node.Handle;
          streamFrameProcessingTimeLastNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamFrameProcessingTimeLastHandle);
        }
        this.StreamFrameProcessingTimeLast = streamFrameProcessingTimeLastNode;
      }
      catch (System.Exception)
      {
        this.StreamFrameProcessingTimeLast = null;
      }
      try
      {
        // Processing minimum, filled whatever happened to its neighbours.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamFrameProcessingTimeMin");
        if ((node == null))
        {
          streamFrameProcessingTimeMinNode = null;
        }
        else
        {
          streamFrameProcessingTimeMinHandle = node.Handle;
          streamFrameProcessingTimeMinNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamFrameProcessingTimeMinHandle);
        }
        this.StreamFrameProcessingTimeMin = streamFrameProcessingTimeMinNode;
      }
      catch (System.Exception)
      {
        this.StreamFrameProcessingTimeMin = null;
      }
      try
      {
        // Last of the Integer blocks before the Command block.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamFrameProcessingTimeMax");
        if ((node == null))
        {
          streamFrameProcessingTimeMaxNode = null;
        }
        else
        {
          streamFrameProcessingTimeMaxHandle = node.Handle;
          streamFrameProcessingTimeMaxNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamFrameProcessingTimeMaxHandle);
        }
        this.StreamFrameProcessingTimeMax = streamFrameProcessingTimeMaxNode;
      }
      catch (System.Exception)
      {
        this.StreamFrameProcessingTimeMax = null;
      }
      try
      {
        // The only Command block. It wraps the handle and calls nothing on the resulting Command,
        // so building this object carries out no command.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamResetCounters");
        if ((node == null))
        {
          streamResetCountersNode = null;
        }
        else
        {
          streamResetCountersHandle = node.Handle;
          streamResetCountersNode = new SpinnakerNET.GenApi.Command(pNodeMapTLDevice, streamResetCountersHandle);
        }
        this.StreamResetCounters = streamResetCountersNode;
      }
      catch (System.Exception)
      {
        this.StreamResetCounters = null;
      }
      try
      {
        // Fourth and last BoolNode block.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamLogMessagesEnable");
        if ((node == null))
        {
          streamLogMessagesEnableNode = null;
        }
        else
        {
          streamLogMessagesEnableHandle = node.Handle;
          streamLogMessagesEnableNode = new SpinnakerNET.GenApi.BoolNode(pNodeMapTLDevice, streamLogMessagesEnableHandle);
        }
        this.StreamLogMessagesEnable = streamLogMessagesEnableNode;
      }
      catch (System.Exception)
      {
        this.StreamLogMessagesEnable = null;
      }
      try
      {
        // Last block. After it, the constructor returns with every property either wrapped or
        // null, and it keeps no record of which lookups failed, so callers learn this only by
        // testing each property.
        node = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("StreamBlockTransferSize");
        if ((node == null))
        {
          streamBlockTransferSizeNode = null;
        }
        else
        {
          streamBlockTransferSizeHandle = node.Handle;
          streamBlockTransferSizeNode = new SpinnakerNET.GenApi.Integer(pNodeMapTLDevice, streamBlockTransferSizeHandle);
        }
        this.StreamBlockTransferSize = streamBlockTransferSizeNode;
      }
      catch (System.Exception)
      {
        this.StreamBlockTransferSize = null;
      }
    }
    
    /// <summary>
    /// Called only from Dispose(bool), and only when disposing is true. Its body is empty, so it
    /// releases nothing and changes no field.
    /// </summary>
    private void ReleaseResources()
    {
    }
    
    /// <summary>
    /// Every property in this class is a plain virtual accessor over its field. The getter returns
    /// whatever was last stored, including null. The setter stores any value without checks, does
    /// not dispose the wrapper it replaces, and does not require the new one to come from the same
    /// map.
    /// </summary>
    public virtual SpinnakerNET.GenApi.StringNode StreamID
    {
      get
      {
        return this.streamID;
      }
      set
      {
        this.streamID = value;
      }
    }
    
    /// <summary>
    /// Returns null when the constructor's StreamType lookup failed, so test it before calling
    /// anything on the Enumeration.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration StreamType
    {
      get
      {
        return this.streamType;
      }
      set
      {
        this.streamType = value;
      }
    }
    
    /// <summary>
    /// Virtual, so a subclass can change what is returned or stored. The constructor already calls
    /// the setter, so an override runs during construction.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration StreamMode
    {
      get
      {
        return this.streamMode;
      }
      set
      {
        this.streamMode = value;
      }
    }
    
    /// <summary>
    /// First Integer property. Like all of them, it may be null on a map that lacks the node.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamBufferCountManual
    {
      get
      {
        return this.streamBufferCountManual;
      }
      set
      {
        this.streamBufferCountManual = value;
      }
    }
    
    /// <summary>
    /// Setting it to null later has the same effect, for readers, as a failed lookup at
    /// construction.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamBufferCountResult
    {
      get
      {
        return this.streamBufferCountResult;
      }
      set
      {
        this.streamBufferCountResult = value;
      }
    }
    
    /// <summary>
    /// Returns the same wrapper instance on every call until a setter replaces it. No new lookup is
    /// made.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamBufferCountMax
    {
      get
      {
        return this.streamBufferCountMax;
      }
      set
      {
        this.streamBufferCountMax = value;
      }
    }
    
    /// <summary>
    /// Enumeration property. Assigning a different Enumeration does not touch the map; it only
    /// changes which wrapper this property returns.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration StreamBufferCountMode
    {
      get
      {
        return this.streamBufferCountMode;
      }
      set
      {
        this.streamBufferCountMode = value;
      }
    }
    
    /// <summary>
    /// Last Enumeration property, backed by streamBufferHandlingMode.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Enumeration StreamBufferHandlingMode
    {
      get
      {
        return this.streamBufferHandlingMode;
      }
      set
      {
        this.streamBufferHandlingMode = value;
      }
    }
    
    /// <summary>
    /// Reading it never triggers a lookup. The value was fixed by the constructor or by a later
    /// setter call.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamAnnounceBufferMinimum
    {
      get
      {
        return this.streamAnnounceBufferMinimum;
      }
      set
      {
        this.streamAnnounceBufferMinimum = value;
      }
    }
    
    /// <summary>
    /// Independent of StreamAnnounceBufferMinimum. Either one can be null without the other being
    /// null.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamAnnouncedBufferCount
    {
      get
      {
        return this.streamAnnouncedBufferCount;
      }
      set
      {
        this.streamAnnouncedBufferCount = value;
      }
    }
    
    /// <summary>
    /// First of the frame-count properties, which are null-checked one by one.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamStartedFrameCount
    {
      get
      {
        return this.streamStartedFrameCount;
      }
      set
      {
        this.streamStartedFrameCount = value;
      }
    }
    
    /// <summary>
    /// Holds whatever the constructor's StreamDeliveredFrameCount block stored, or a later
    /// assignment.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamDeliveredFrameCount
    {
      get
      {
        return this.streamDeliveredFrameCount;
      }
      set
      {
        this.streamDeliveredFrameCount = value;
      }
    }
    
    /// <summary>
    /// Same field-backed accessor; nothing is cached beyond the single reference.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamReceivedFrameCount
    {
      get
      {
        return this.streamReceivedFrameCount;
      }
      set
      {
        this.streamReceivedFrameCount = value;
      }
    }
    
    /// <summary>
    /// Null here says nothing about the more specific StreamIncompleteFrame properties below,
    /// because each was looked up separately.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFrameCount
    {
      get
      {
        return this.streamIncompleteFrameCount;
      }
      set
      {
        this.streamIncompleteFrameCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for the timeout-qualified incomplete-frame wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFrameTimeoutCount
    {
      get
      {
        return this.streamIncompleteFrameTimeoutCount;
      }
      set
      {
        this.streamIncompleteFrameTimeoutCount = value;
      }
    }
    
    /// <summary>
    /// Property name and lookup name match exactly, including the long qualifier.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFramePacketsMissingUnavailableCount
    {
      get
      {
        return this.streamIncompleteFramePacketsMissingUnavailableCount;
      }
      set
      {
        this.streamIncompleteFramePacketsMissingUnavailableCount = value;
      }
    }
    
    /// <summary>
    /// Field-backed, with no validation in the setter.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFramePacketsMissingThresholdOverrunCount
    {
      get
      {
        return this.streamIncompleteFramePacketsMissingThresholdOverrunCount;
      }
      set
      {
        this.streamIncompleteFramePacketsMissingThresholdOverrunCount = value;
      }
    }
    
    /// <summary>
    /// Uses the singular Request spelling, the same as its lookup string.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFrameResendRequestQueueOverrunCount
    {
      get
      {
        return this.streamIncompleteFrameResendRequestQueueOverrunCount;
      }
      set
      {
        this.streamIncompleteFrameResendRequestQueueOverrunCount = value;
      }
    }
    
    /// <summary>
    /// Uses the plural Requests spelling, the same as its lookup string.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFrameResendRequestsThresholdOverrunCount
    {
      get
      {
        return this.streamIncompleteFrameResendRequestsThresholdOverrunCount;
      }
      set
      {
        this.streamIncompleteFrameResendRequestsThresholdOverrunCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for the wrapper stored by its block.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFrameTransferQueueOverrunCount
    {
      get
      {
        return this.streamIncompleteFrameTransferQueueOverrunCount;
      }
      set
      {
        this.streamIncompleteFrameTransferQueueOverrunCount = value;
      }
    }
    
    /// <summary>
    /// May be null independently of every other property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFramePayloadTypeNotSupportedCount
    {
      get
      {
        return this.streamIncompleteFramePayloadTypeNotSupportedCount;
      }
      set
      {
        this.streamIncompleteFramePayloadTypeNotSupportedCount = value;
      }
    }
    
    /// <summary>
    /// Last of the StreamIncompleteFrame properties.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamIncompleteFramePayloadProcessingFailedCount
    {
      get
      {
        return this.streamIncompleteFramePayloadProcessingFailedCount;
      }
      set
      {
        this.streamIncompleteFramePayloadProcessingFailedCount = value;
      }
    }
    
    /// <summary>
    /// First of the five StreamLostFrame properties.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamLostFrameCount
    {
      get
      {
        return this.streamLostFrameCount;
      }
      set
      {
        this.streamLostFrameCount = value;
      }
    }
    
    /// <summary>
    /// Getter and setter only; the accessor does not combine it with StreamLostFrameCount.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamLostFrameTrashedCount
    {
      get
      {
        return this.streamLostFrameTrashedCount;
      }
      set
      {
        this.streamLostFrameTrashedCount = value;
      }
    }
    
    /// <summary>
    /// Field-backed accessor for its lost-frame wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamLostFrameReceptionStorageOverrunCount
    {
      get
      {
        return this.streamLostFrameReceptionStorageOverrunCount;
      }
      set
      {
        this.streamLostFrameReceptionStorageOverrunCount = value;
      }
    }
    
    /// <summary>
    /// Field-backed accessor for its lost-frame wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamLostFrameReceptionQueueOverrunCount
    {
      get
      {
        return this.streamLostFrameReceptionQueueOverrunCount;
      }
      set
      {
        this.streamLostFrameReceptionQueueOverrunCount = value;
      }
    }
    
    /// <summary>
    /// Last StreamLostFrame property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamLostFrameUserMessageQueueOverrunCount
    {
      get
      {
        return this.streamLostFrameUserMessageQueueOverrunCount;
      }
      set
      {
        this.streamLostFrameUserMessageQueueOverrunCount = value;
      }
    }
    
    /// <summary>
    /// Returns the Integer wrapper or null, with no default instance put in place of null.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamDroppedFrameCount
    {
      get
      {
        return this.streamDroppedFrameCount;
      }
      set
      {
        this.streamDroppedFrameCount = value;
      }
    }
    
    /// <summary>
    /// Paired by name with StreamOutputBufferCount, but stored in a separate field.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamInputBufferCount
    {
      get
      {
        return this.streamInputBufferCount;
      }
      set
      {
        this.streamInputBufferCount = value;
      }
    }
    
    /// <summary>
    /// Second of the Input/Output pair.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamOutputBufferCount
    {
      get
      {
        return this.streamOutputBufferCount;
      }
      set
      {
        this.streamOutputBufferCount = value;
      }
    }
    
    /// <summary>
    /// First BoolNode property. A null here means the node was not obtained, not that the flag is
    /// false.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode StreamIsGrabbing
    {
      get
      {
        return this.streamIsGrabbing;
      }
      set
      {
        this.streamIsGrabbing = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for its Integer wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamChunkCountMaximum
    {
      get
      {
        return this.streamChunkCountMaximum;
      }
      set
      {
        this.streamChunkCountMaximum = value;
      }
    }
    
    /// <summary>
    /// Plain accessor; the setter accepts any Integer wrapper, including one from another map.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamBufferAlignment
    {
      get
      {
        return this.streamBufferAlignment;
      }
      set
      {
        this.streamBufferAlignment = value;
      }
    }
    
    /// <summary>
    /// BoolNode property. Like StreamIsGrabbing, a null means no wrapper is present, not a false
    /// value.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode StreamCRCCheckEnable
    {
      get
      {
        return this.streamCRCCheckEnable;
      }
      set
      {
        this.streamCRCCheckEnable = value;
      }
    }
    
    /// <summary>
    /// First packet-count property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamReceivedPacketCount
    {
      get
      {
        return this.streamReceivedPacketCount;
      }
      set
      {
        this.streamReceivedPacketCount = value;
      }
    }
    
    /// <summary>
    /// Test for null separately from StreamReceivedPacketCount.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamMissedPacketCount
    {
      get
      {
        return this.streamMissedPacketCount;
      }
      set
      {
        this.streamMissedPacketCount = value;
      }
    }
    
    /// <summary>
    /// Third BoolNode property. Replacing it affects only what this object returns.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode StreamPacketResendEnable
    {
      get
      {
        return this.streamPacketResendEnable;
      }
      set
      {
        this.streamPacketResendEnable = value;
      }
    }
    
    /// <summary>
    /// Integer property for the resend timeout name.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketResendTimeout
    {
      get
      {
        return this.streamPacketResendTimeout;
      }
      set
      {
        this.streamPacketResendTimeout = value;
      }
    }
    
    /// <summary>
    /// Integer property for the resend request limit name.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketResendMaxRequests
    {
      get
      {
        return this.streamPacketResendMaxRequests;
      }
      set
      {
        this.streamPacketResendMaxRequests = value;
      }
    }
    
    /// <summary>
    /// Integer property in the resend group.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketResendRequestCount
    {
      get
      {
        return this.streamPacketResendRequestCount;
      }
      set
      {
        this.streamPacketResendRequestCount = value;
      }
    }
    
    /// <summary>
    /// Integer property in the resend group.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketResendRequestTimeoutCount
    {
      get
      {
        return this.streamPacketResendRequestTimeoutCount;
      }
      set
      {
        this.streamPacketResendRequestTimeoutCount = value;
      }
    }
    
    /// <summary>
    /// RequestedPacket spelling, matching its lookup.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketResendRequestedPacketCount
    {
      get
      {
        return this.streamPacketResendRequestedPacketCount;
      }
      set
      {
        this.streamPacketResendRequestedPacketCount = value;
      }
    }
    
    /// <summary>
    /// ReceivedPacket spelling, matching its lookup.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketResendReceivedPacketCount
    {
      get
      {
        return this.streamPacketResendReceivedPacketCount;
      }
      set
      {
        this.streamPacketResendReceivedPacketCount = value;
      }
    }
    
    /// <summary>
    /// First of the StreamPackets properties, which use the plural spelling.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsDuplicatedCount
    {
      get
      {
        return this.streamPacketsDuplicatedCount;
      }
      set
      {
        this.streamPacketsDuplicatedCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for its Integer wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsTimeoutCount
    {
      get
      {
        return this.streamPacketsTimeoutCount;
      }
      set
      {
        this.streamPacketsTimeoutCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for its Integer wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsNotYetAvailableCount
    {
      get
      {
        return this.streamPacketsNotYetAvailableCount;
      }
      set
      {
        this.streamPacketsNotYetAvailableCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for its Integer wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsTemporarilyUnavailableCount
    {
      get
      {
        return this.streamPacketsTemporarilyUnavailableCount;
      }
      set
      {
        this.streamPacketsTemporarilyUnavailableCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for its Integer wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsPerFrameCount
    {
      get
      {
        return this.streamPacketsPerFrameCount;
      }
      set
      {
        this.streamPacketsPerFrameCount = value;
      }
    }
    
    /// <summary>
    /// Plain accessor for its Integer wrapper.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsUnavailableCount
    {
      get
      {
        return this.streamPacketsUnavailableCount;
      }
      set
      {
        this.streamPacketsUnavailableCount = value;
      }
    }
    
    /// <summary>
    /// Last StreamPackets property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamPacketsRejectedCount
    {
      get
      {
        return this.streamPacketsRejectedCount;
      }
      set
      {
        this.streamPacketsRejectedCount = value;
      }
    }
    
    /// <summary>
    /// First of the six timing properties. Any of the six may be null on its own.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamFrameReceptionTimeLast
    {
      get
      {
        return this.streamFrameReceptionTimeLast;
      }
      set
      {
        this.streamFrameReceptionTimeLast = value;
      }
    }
    
    /// <summary>
    /// Timing property for the reception minimum.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamFrameReceptionTimeMin
    {
      get
      {
        return this.streamFrameReceptionTimeMin;
      }
      set
      {
        this.streamFrameReceptionTimeMin = value;
      }
    }
    
    /// <summary>
    /// Timing property for the reception maximum.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamFrameReceptionTimeMax
    {
      get
      {
        return this.streamFrameReceptionTimeMax;
      }
      set
      {
        this.streamFrameReceptionTimeMax = value;
      }
    }
    
    /// <summary>
    /// First of the three processing timing properties.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamFrameProcessingTimeLast
    {
      get
      {
        return this.streamFrameProcessingTimeLast;
      }
      set
      {
        this.streamFrameProcessingTimeLast = value;
      }
    }
    
    /// <summary>
    /// Timing property for the processing minimum.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamFrameProcessingTimeMin
    {
      get
      {
        return this.streamFrameProcessingTimeMin;
      }
      set
      {
        this.streamFrameProcessingTimeMin = value;
      }
    }
    
    /// <summary>
    /// Last timing property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamFrameProcessingTimeMax
    {
      get
      {
        return this.streamFrameProcessingTimeMax;
      }
      set
      {
        this.streamFrameProcessingTimeMax = value;
      }
    }
    
    /// <summary>
    /// Command property. Reading it returns the wrapper and does not run the command; running it is
    /// up to the caller.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Command StreamResetCounters
    {
      get
      {
        return this.streamResetCounters;
      }
      set
      {
        this.streamResetCounters = value;
      }
    }
    
    /// <summary>
    /// Fourth BoolNode property.
    /// </summary>
    public virtual SpinnakerNET.GenApi.BoolNode StreamLogMessagesEnable
    {
      get
      {
        return this.streamLogMessagesEnable;
      }
      set
      {
        this.streamLogMessagesEnable = value;
      }
    }
    
    /// <summary>
    /// Last property, backed by the last field.
    /// </summary>
    public virtual SpinnakerNET.GenApi.Integer StreamBlockTransferSize
    {
      get
      {
        return this.streamBlockTransferSize;
      }
      set
      {
        this.streamBlockTransferSize = value;
      }
    }
    
    /// <summary>
    /// Protected virtual half of the dispose pattern. With disposing true it calls
    /// ReleaseResources, and with false nothing runs. A subclass that overrides it should also call
    /// this method if ReleaseResources is to run. The MarshalAs U1 attribute describes the bool as
    /// a one-byte value should the method be marshaled to native code, and has no effect on
    /// ordinary managed calls.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        // Runs only on the explicit-dispose path. No flag records that disposal has happened, so a
        // second call repeats it.
        this.ReleaseResources();
      }
    }
    
    /// <summary>
    /// Public entry point of the pattern. It always passes true, so ReleaseResources runs on every
    /// call.
    /// </summary>
    public void Dispose()
    {
      // Runs before SuppressFinalize, so the object is not taken off finalization until the
      // release path has finished without throwing.
      this.Dispose(true);
      // Tells the runtime not to run a finalizer for this object. This class declares no
      // finalizer, so the call only matters for a subclass that adds one.
      System.GC.SuppressFinalize(this);
    }
  }
}
