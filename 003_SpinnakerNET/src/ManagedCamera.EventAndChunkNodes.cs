using System;
using System.IO;
using System.Runtime.InteropServices;

using SpinnakerNET;
using SpinnakerNET.GenApi;



namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        ///
        /// Buffer full of a transfer burst has started
        ///
        /// <value>The node associated with <c>EventStream0TransferBurstStart</c>.</value>
        public virtual Integer EventStream0TransferBurstStart
        {
            // Each event in this group is exposed as three nodes: the event itself, its Timestamp
            // and its FrameID. Keep the three properties together so a reader can match them by
            // name prefix.
            get { return eventStream0TransferBurstStart; }
            set { eventStream0TransferBurstStart = value; }
        }
        /// <summary>
        /// The backing field has no initializer here, so the getter returns the field's default
        /// until some code assigns a node.
        /// </summary>
        Integer eventStream0TransferBurstStart;

        ///
        /// BurstStart timestamp
        ///
        /// <value>The node associated with <c>EventStream0TransferBurstStartTimestamp</c>.</value>
        public virtual Integer EventStream0TransferBurstStartTimestamp
        {
            // The setter only swaps the stored node reference. It writes nothing to the device, so
            // replacing it changes which node later reads use.
            get { return eventStream0TransferBurstStartTimestamp; }
            set { eventStream0TransferBurstStartTimestamp = value; }
        }
        Integer eventStream0TransferBurstStartTimestamp;

        ///
        /// FrameID of BurstStart frame
        ///
        /// <value>The node associated with <c>EventStream0TransferBurstStartFrameID</c>.</value>
        public virtual Integer EventStream0TransferBurstStartFrameID
        {
            get { return eventStream0TransferBurstStartFrameID; }
            set { eventStream0TransferBurstStartFrameID = value; }
        }
        Integer eventStream0TransferBurstStartFrameID;

        ///
        /// Buffer full of a transfer burst has ended
        ///
        /// <value>The node associated with <c>EventStream0TransferBurstEnd</c>.</value>
        public virtual Integer EventStream0TransferBurstEnd
        {
            get { return eventStream0TransferBurstEnd; }
            set { eventStream0TransferBurstEnd = value; }
        }
        Integer eventStream0TransferBurstEnd;

        ///
        /// BurstEnd timestamp
        ///
        /// <value>The node associated with <c>EventStream0TransferBurstEndTimestamp</c>.</value>
        public virtual Integer EventStream0TransferBurstEndTimestamp
        {
            get { return eventStream0TransferBurstEndTimestamp; }
            set { eventStream0TransferBurstEndTimestamp = value; }
        }
        Integer eventStream0TransferBurstEndTimestamp;

        ///
        /// FrameID of BurstEnd frame
        ///
        /// <value>The node associated with <c>EventStream0TransferBurstEndFrameID</c>.</value>
        public virtual Integer EventStream0TransferBurstEndFrameID
        {
            get { return eventStream0TransferBurstEndFrameID; }
            set { eventStream0TransferBurstEndFrameID = value; }
        }
        Integer eventStream0TransferBurstEndFrameID;

        ///
        /// Buffer overflow happened in stream transfer engine
        ///
        /// <value>The node associated with <c>EventStream0TransferOverflow</c>.</value>
        public virtual Integer EventStream0TransferOverflow
        {
            get { return eventStream0TransferOverflow; }
            set { eventStream0TransferOverflow = value; }
        }
        Integer eventStream0TransferOverflow;

        ///
        /// Overflow timestamp
        ///
        /// <value>The node associated with <c>EventStream0TransferOverflowTimestamp</c>.</value>
        public virtual Integer EventStream0TransferOverflowTimestamp
        {
            get { return eventStream0TransferOverflowTimestamp; }
            set { eventStream0TransferOverflowTimestamp = value; }
        }
        Integer eventStream0TransferOverflowTimestamp;

        ///
        /// FrameID of the frame which should have been the first to transfer after the overflow happened. Note that in case a frame is completed at the same moment an overflow occurred,the overflow is considered to have happened after the frame completion event
        ///
        /// <value>The node associated with <c>EventStream0TransferOverflowFrameID</c>.</value>
        public virtual Integer EventStream0TransferOverflowFrameID
        {
            // If a frame completes at the same moment an overflow occurs, the overflow counts as
            // coming after that frame. The FrameID can therefore be the frame after the one that
            // had just finished.
            get { return eventStream0TransferOverflowFrameID; }
            set { eventStream0TransferOverflowFrameID = value; }
        }
        Integer eventStream0TransferOverflowFrameID;

        ///
        /// Set change happened in Sequencer
        ///
        /// <value>The node associated with <c>EventSequencerSetChange</c>.</value>
        public virtual Integer EventSequencerSetChange
        {
            get { return eventSequencerSetChange; }
            set { eventSequencerSetChange = value; }
        }
        Integer eventSequencerSetChange;

        ///
        /// Timestamp of the set change event
        ///
        /// <value>The node associated with <c>EventSequencerSetChangeTimestamp</c>.</value>
        public virtual Integer EventSequencerSetChangeTimestamp
        {
            get { return eventSequencerSetChangeTimestamp; }
            set { eventSequencerSetChangeTimestamp = value; }
        }
        Integer eventSequencerSetChangeTimestamp;

        ///
        /// FrameID of the first frame that used SequencerSetActive
        ///
        /// <value>The node associated with <c>EventSequencerSetChangeFrameID</c>.</value>
        public virtual Integer EventSequencerSetChangeFrameID
        {
            // This FrameID identifies the first frame that used the new set. Read it with
            // SequencerSetActive to tell which set a given frame used.
            get { return eventSequencerSetChangeFrameID; }
            set { eventSequencerSetChangeFrameID = value; }
        }
        Integer eventSequencerSetChangeFrameID;

        ///
        /// Counter 0 has started
        ///
        /// <value>The node associated with <c>EventCounter0Start</c>.</value>
        public virtual Integer EventCounter0Start
        {
            // The counter and timer events come in instance pairs (0 and 1) with the same
            // three-node shape. A new instance needs all three properties added, or the pattern
            // breaks for callers that build names.
            get { return eventCounter0Start; }
            set { eventCounter0Start = value; }
        }
        Integer eventCounter0Start;

        ///
        /// Timestamp of the counter 0 start event
        ///
        /// <value>The node associated with <c>EventCounter0StartTimestamp</c>.</value>
        public virtual Integer EventCounter0StartTimestamp
        {
            get { return eventCounter0StartTimestamp; }
            set { eventCounter0StartTimestamp = value; }
        }
        Integer eventCounter0StartTimestamp;

        ///
        /// FrameID of the first frame when counter 0 started
        ///
        /// <value>The node associated with <c>EventCounter0StartFrameID</c>.</value>
        public virtual Integer EventCounter0StartFrameID
        {
            get { return eventCounter0StartFrameID; }
            set { eventCounter0StartFrameID = value; }
        }
        Integer eventCounter0StartFrameID;

        ///
        /// Counter 1 has started
        ///
        /// <value>The node associated with <c>EventCounter1Start</c>.</value>
        public virtual Integer EventCounter1Start
        {
            get { return eventCounter1Start; }
            set { eventCounter1Start = value; }
        }
        Integer eventCounter1Start;

        ///
        /// Timestamp of the counter 1 start event
        ///
        /// <value>The node associated with <c>EventCounter1StartTimestamp</c>.</value>
        public virtual Integer EventCounter1StartTimestamp
        {
            get { return eventCounter1StartTimestamp; }
            set { eventCounter1StartTimestamp = value; }
        }
        Integer eventCounter1StartTimestamp;

        ///
        /// FrameID of the first frame when counter 1 started
        ///
        /// <value>The node associated with <c>EventCounter1StartFrameID</c>.</value>
        public virtual Integer EventCounter1StartFrameID
        {
            get { return eventCounter1StartFrameID; }
            set { eventCounter1StartFrameID = value; }
        }
        Integer eventCounter1StartFrameID;

        ///
        /// Counter 0 has ended
        ///
        /// <value>The node associated with <c>EventCounter0End</c>.</value>
        public virtual Integer EventCounter0End
        {
            get { return eventCounter0End; }
            set { eventCounter0End = value; }
        }
        Integer eventCounter0End;

        ///
        /// Timestamp of the counter 0 end event
        ///
        /// <value>The node associated with <c>EventCounter0EndTimestamp</c>.</value>
        public virtual Integer EventCounter0EndTimestamp
        {
            get { return eventCounter0EndTimestamp; }
            set { eventCounter0EndTimestamp = value; }
        }
        Integer eventCounter0EndTimestamp;

        ///
        /// FrameID of the first frame when counter 0 was over
        ///
        /// <value>The node associated with <c>EventCounter0EndFrameID</c>.</value>
        public virtual Integer EventCounter0EndFrameID
        {
            get { return eventCounter0EndFrameID; }
            set { eventCounter0EndFrameID = value; }
        }
        Integer eventCounter0EndFrameID;

        ///
        /// Counter 1 has ended
        ///
        /// <value>The node associated with <c>EventCounter1End</c>.</value>
        public virtual Integer EventCounter1End
        {
            get { return eventCounter1End; }
            set { eventCounter1End = value; }
        }
        Integer eventCounter1End;

        ///
        /// Timestamp of the counter 1 end event
        ///
        /// <value>The node associated with <c>EventCounter1EndTimestamp</c>.</value>
        public virtual Integer EventCounter1EndTimestamp
        {
            get { return eventCounter1EndTimestamp; }
            set { eventCounter1EndTimestamp = value; }
        }
        Integer eventCounter1EndTimestamp;

        ///
        /// FrameID of the first frame when counter 1 was over
        ///
        /// <value>The node associated with <c>EventCounter1EndFrameID</c>.</value>
        public virtual Integer EventCounter1EndFrameID
        {
            get { return eventCounter1EndFrameID; }
            set { eventCounter1EndFrameID = value; }
        }
        Integer eventCounter1EndFrameID;

        ///
        /// Timer 0 has started
        ///
        /// <value>The node associated with <c>EventTimer0Start</c>.</value>
        public virtual Integer EventTimer0Start
        {
            get { return eventTimer0Start; }
            set { eventTimer0Start = value; }
        }
        Integer eventTimer0Start;

        ///
        /// Timestamp of the timer 0 start event
        ///
        /// <value>The node associated with <c>EventTimer0StartTimestamp</c>.</value>
        public virtual Integer EventTimer0StartTimestamp
        {
            get { return eventTimer0StartTimestamp; }
            set { eventTimer0StartTimestamp = value; }
        }
        Integer eventTimer0StartTimestamp;

        ///
        /// FrameID of the first frame when timer 0 started
        ///
        /// <value>The node associated with <c>EventTimer0StartFrameID</c>.</value>
        public virtual Integer EventTimer0StartFrameID
        {
            get { return eventTimer0StartFrameID; }
            set { eventTimer0StartFrameID = value; }
        }
        Integer eventTimer0StartFrameID;

        ///
        /// Timer 1 has started
        ///
        /// <value>The node associated with <c>EventTimer1Start</c>.</value>
        public virtual Integer EventTimer1Start
        {
            get { return eventTimer1Start; }
            set { eventTimer1Start = value; }
        }
        Integer eventTimer1Start;

        ///
        /// Timestamp of the timer 1 start event
        ///
        /// <value>The node associated with <c>EventTimer1StartTimestamp</c>.</value>
        public virtual Integer EventTimer1StartTimestamp
        {
            get { return eventTimer1StartTimestamp; }
            set { eventTimer1StartTimestamp = value; }
        }
        Integer eventTimer1StartTimestamp;

        ///
        /// FrameID of the first frame when timer 1 started
        ///
        /// <value>The node associated with <c>EventTimer1StartFrameID</c>.</value>
        public virtual Integer EventTimer1StartFrameID
        {
            get { return eventTimer1StartFrameID; }
            set { eventTimer1StartFrameID = value; }
        }
        Integer eventTimer1StartFrameID;

        ///
        /// Timer 0 has ended
        ///
        /// <value>The node associated with <c>EventTimer0End</c>.</value>
        public virtual Integer EventTimer0End
        {
            get { return eventTimer0End; }
            set { eventTimer0End = value; }
        }
        Integer eventTimer0End;

        ///
        /// Timestamp of the timer 0 end event
        ///
        /// <value>The node associated with <c>EventTimer0EndTimestamp</c>.</value>
        public virtual Integer EventTimer0EndTimestamp
        {
            get { return eventTimer0EndTimestamp; }
            set { eventTimer0EndTimestamp = value; }
        }
        Integer eventTimer0EndTimestamp;

        ///
        /// FrameID of the first frame when timer 0 was over
        ///
        /// <value>The node associated with <c>EventTimer0EndFrameID</c>.</value>
        public virtual Integer EventTimer0EndFrameID
        {
            get { return eventTimer0EndFrameID; }
            set { eventTimer0EndFrameID = value; }
        }
        Integer eventTimer0EndFrameID;

        ///
        /// Timer 1 has ended
        ///
        /// <value>The node associated with <c>EventTimer1End</c>.</value>
        public virtual Integer EventTimer1End
        {
            get { return eventTimer1End; }
            set { eventTimer1End = value; }
        }
        Integer eventTimer1End;

        ///
        /// Timestamp of the timer 1 end event
        ///
        /// <value>The node associated with <c>EventTimer1EndTimestamp</c>.</value>
        public virtual Integer EventTimer1EndTimestamp
        {
            get { return eventTimer1EndTimestamp; }
            set { eventTimer1EndTimestamp = value; }
        }
        Integer eventTimer1EndTimestamp;

        ///
        /// FrameID of the first frame when timer 1 was over
        ///
        /// <value>The node associated with <c>EventTimer1EndFrameID</c>.</value>
        public virtual Integer EventTimer1EndFrameID
        {
            get { return eventTimer1EndFrameID; }
            set { eventTimer1EndFrameID = value; }
        }
        Integer eventTimer1EndFrameID;

        ///
        /// Encoder 0 has stopped
        ///
        /// <value>The node associated with <c>EventEncoder0Stopped</c>.</value>
        public virtual Integer EventEncoder0Stopped
        {
            // Encoder Stopped and Restarted are separate events per encoder. Each carries its own
            // Timestamp and FrameID, so a stop and its later restart can be paired by comparing
            // FrameIDs.
            get { return eventEncoder0Stopped; }
            set { eventEncoder0Stopped = value; }
        }
        Integer eventEncoder0Stopped;

        ///
        /// Timestamp of the encoder 0 stopped event
        ///
        /// <value>The node associated with <c>EventEncoder0StoppedTimestamp</c>.</value>
        public virtual Integer EventEncoder0StoppedTimestamp
        {
            get { return eventEncoder0StoppedTimestamp; }
            set { eventEncoder0StoppedTimestamp = value; }
        }
        Integer eventEncoder0StoppedTimestamp;

        ///
        /// FrameID of the first frame when encoder stoppage was detected
        ///
        /// <value>The node associated with <c>EventEncoder0StoppedFrameID</c>.</value>
        public virtual Integer EventEncoder0StoppedFrameID
        {
            get { return eventEncoder0StoppedFrameID; }
            set { eventEncoder0StoppedFrameID = value; }
        }
        Integer eventEncoder0StoppedFrameID;

        ///
        /// Encoder 1 has stopped
        ///
        /// <value>The node associated with <c>EventEncoder1Stopped</c>.</value>
        public virtual Integer EventEncoder1Stopped
        {
            get { return eventEncoder1Stopped; }
            set { eventEncoder1Stopped = value; }
        }
        Integer eventEncoder1Stopped;

        ///
        /// Timestamp of the encoder 1 stopped event
        ///
        /// <value>The node associated with <c>EventEncoder1StoppedTimestamp</c>.</value>
        public virtual Integer EventEncoder1StoppedTimestamp
        {
            get { return eventEncoder1StoppedTimestamp; }
            set { eventEncoder1StoppedTimestamp = value; }
        }
        Integer eventEncoder1StoppedTimestamp;

        ///
        /// FrameID of the first frame when encoder stoppage was detected
        ///
        /// <value>The node associated with <c>EventEncoder1StoppedFrameID</c>.</value>
        public virtual Integer EventEncoder1StoppedFrameID
        {
            get { return eventEncoder1StoppedFrameID; }
            set { eventEncoder1StoppedFrameID = value; }
        }
        Integer eventEncoder1StoppedFrameID;

        ///
        /// Encoder 0 has restarted
        ///
        /// <value>The node associated with <c>EventEncoder0Restarted</c>.</value>
        public virtual Integer EventEncoder0Restarted
        {
            get { return eventEncoder0Restarted; }
            set { eventEncoder0Restarted = value; }
        }
        Integer eventEncoder0Restarted;

        ///
        /// Timestamp of the encoder 0 restarted event
        ///
        /// <value>The node associated with <c>EventEncoder0RestartedTimestamp</c>.</value>
        public virtual Integer EventEncoder0RestartedTimestamp
        {
            get { return eventEncoder0RestartedTimestamp; }
            set { eventEncoder0RestartedTimestamp = value; }
        }
        Integer eventEncoder0RestartedTimestamp;

        ///
        /// FrameID of the first frame when encoder restart was detected
        ///
        /// <value>The node associated with <c>EventEncoder0RestartedFrameID</c>.</value>
        public virtual Integer EventEncoder0RestartedFrameID
        {
            get { return eventEncoder0RestartedFrameID; }
            set { eventEncoder0RestartedFrameID = value; }
        }
        Integer eventEncoder0RestartedFrameID;

        ///
        /// Encoder 1 has restarted
        ///
        /// <value>The node associated with <c>EventEncoder1Restarted</c>.</value>
        public virtual Integer EventEncoder1Restarted
        {
            get { return eventEncoder1Restarted; }
            set { eventEncoder1Restarted = value; }
        }
        Integer eventEncoder1Restarted;

        ///
        /// Timestamp of the encoder 1 restarted event
        ///
        /// <value>The node associated with <c>EventEncoder1RestartedTimestamp</c>.</value>
        public virtual Integer EventEncoder1RestartedTimestamp
        {
            get { return eventEncoder1RestartedTimestamp; }
            set { eventEncoder1RestartedTimestamp = value; }
        }
        Integer eventEncoder1RestartedTimestamp;

        ///
        /// FrameID of the first frame when encoder restart was detected
        ///
        /// <value>The node associated with <c>EventEncoder1RestartedFrameID</c>.</value>
        public virtual Integer EventEncoder1RestartedFrameID
        {
            get { return eventEncoder1RestartedFrameID; }
            set { eventEncoder1RestartedFrameID = value; }
        }
        Integer eventEncoder1RestartedFrameID;

        ///
        /// Line 0 rising edge occurred
        ///
        /// <value>The node associated with <c>EventLine0RisingEdge</c>.</value>
        public virtual Integer EventLine0RisingEdge
        {
            // Rising, falling and any-edge events are separate nodes per line. One physical edge
            // can be reported both as rising or falling and as any-edge if both are enabled.
            get { return eventLine0RisingEdge; }
            set { eventLine0RisingEdge = value; }
        }
        Integer eventLine0RisingEdge;

        ///
        /// Timestamp of the Line 0 rising edge
        ///
        /// <value>The node associated with <c>EventLine0RisingEdgeTimestamp</c>.</value>
        public virtual Integer EventLine0RisingEdgeTimestamp
        {
            get { return eventLine0RisingEdgeTimestamp; }
            set { eventLine0RisingEdgeTimestamp = value; }
        }
        Integer eventLine0RisingEdgeTimestamp;

        ///
        /// FrameID of the first frame when line 0 signal rising edge was detected
        ///
        /// <value>The node associated with <c>EventLine0RisingEdgeFrameID</c>.</value>
        public virtual Integer EventLine0RisingEdgeFrameID
        {
            get { return eventLine0RisingEdgeFrameID; }
            set { eventLine0RisingEdgeFrameID = value; }
        }
        Integer eventLine0RisingEdgeFrameID;

        ///
        /// Line 1 rising edge occurred
        ///
        /// <value>The node associated with <c>EventLine1RisingEdge</c>.</value>
        public virtual Integer EventLine1RisingEdge
        {
            get { return eventLine1RisingEdge; }
            set { eventLine1RisingEdge = value; }
        }
        Integer eventLine1RisingEdge;

        ///
        /// Timestamp of the line 1 rising edge
        ///
        /// <value>The node associated with <c>EventLine1RisingEdgeTimestamp</c>.</value>
        public virtual Integer EventLine1RisingEdgeTimestamp
        {
            get { return eventLine1RisingEdgeTimestamp; }
            set { eventLine1RisingEdgeTimestamp = value; }
        }
        Integer eventLine1RisingEdgeTimestamp;

        ///
        /// FrameID of the first frame when line 1 signal rising edge was detected
        ///
        /// <value>The node associated with <c>EventLine1RisingEdgeFrameID</c>.</value>
        public virtual Integer EventLine1RisingEdgeFrameID
        {
            get { return eventLine1RisingEdgeFrameID; }
            set { eventLine1RisingEdgeFrameID = value; }
        }
        Integer eventLine1RisingEdgeFrameID;

        ///
        /// Line 0 falling edge occurred
        ///
        /// <value>The node associated with <c>EventLine0FallingEdge</c>.</value>
        public virtual Integer EventLine0FallingEdge
        {
            get { return eventLine0FallingEdge; }
            set { eventLine0FallingEdge = value; }
        }
        Integer eventLine0FallingEdge;

        ///
        /// Timestamp of the line 0 falling edge
        ///
        /// <value>The node associated with <c>EventLine0FallingEdgeTimestamp</c>.</value>
        public virtual Integer EventLine0FallingEdgeTimestamp
        {
            get { return eventLine0FallingEdgeTimestamp; }
            set { eventLine0FallingEdgeTimestamp = value; }
        }
        Integer eventLine0FallingEdgeTimestamp;

        ///
        /// FrameID of the first frame when line 0 signal falling edge was detected
        ///
        /// <value>The node associated with <c>EventLine0FallingEdgeFrameID</c>.</value>
        public virtual Integer EventLine0FallingEdgeFrameID
        {
            get { return eventLine0FallingEdgeFrameID; }
            set { eventLine0FallingEdgeFrameID = value; }
        }
        Integer eventLine0FallingEdgeFrameID;

        ///
        /// Line 1 falling edge occurred
        ///
        /// <value>The node associated with <c>EventLine1FallingEdge</c>.</value>
        public virtual Integer EventLine1FallingEdge
        {
            get { return eventLine1FallingEdge; }
            set { eventLine1FallingEdge = value; }
        }
        Integer eventLine1FallingEdge;

        ///
        /// Timestamp of the line 1 falling edge
        ///
        /// <value>The node associated with <c>EventLine1FallingEdgeTimestamp</c>.</value>
        public virtual Integer EventLine1FallingEdgeTimestamp
        {
            get { return eventLine1FallingEdgeTimestamp; }
            set { eventLine1FallingEdgeTimestamp = value; }
        }
        Integer eventLine1FallingEdgeTimestamp;

        ///
        /// FrameID of the first frame when line 1 signal falling edge was detected
        ///
        /// <value>The node associated with <c>EventLine1FallingEdgeFrameID</c>.</value>
        public virtual Integer EventLine1FallingEdgeFrameID
        {
            get { return eventLine1FallingEdgeFrameID; }
            set { eventLine1FallingEdgeFrameID = value; }
        }
        Integer eventLine1FallingEdgeFrameID;

        ///
        /// Line 0 any edge occurred
        ///
        /// <value>The node associated with <c>EventLine0AnyEdge</c>.</value>
        public virtual Integer EventLine0AnyEdge
        {
            get { return eventLine0AnyEdge; }
            set { eventLine0AnyEdge = value; }
        }
        Integer eventLine0AnyEdge;

        ///
        /// Timestamp of the Line 0 any edge
        ///
        /// <value>The node associated with <c>EventLine0AnyEdgeTimestamp</c>.</value>
        public virtual Integer EventLine0AnyEdgeTimestamp
        {
            get { return eventLine0AnyEdgeTimestamp; }
            set { eventLine0AnyEdgeTimestamp = value; }
        }
        Integer eventLine0AnyEdgeTimestamp;

        ///
        /// FrameID of the first frame when line 0 signal any edge was detected
        ///
        /// <value>The node associated with <c>EventLine0AnyEdgeFrameID</c>.</value>
        public virtual Integer EventLine0AnyEdgeFrameID
        {
            get { return eventLine0AnyEdgeFrameID; }
            set { eventLine0AnyEdgeFrameID = value; }
        }
        Integer eventLine0AnyEdgeFrameID;

        ///
        /// Line 1 any edge occurred
        ///
        /// <value>The node associated with <c>EventLine1AnyEdge</c>.</value>
        public virtual Integer EventLine1AnyEdge
        {
            get { return eventLine1AnyEdge; }
            set { eventLine1AnyEdge = value; }
        }
        Integer eventLine1AnyEdge;

        ///
        /// Timestamp of the line 1 any edge
        ///
        /// <value>The node associated with <c>EventLine1AnyEdgeTimestamp</c>.</value>
        public virtual Integer EventLine1AnyEdgeTimestamp
        {
            get { return eventLine1AnyEdgeTimestamp; }
            set { eventLine1AnyEdgeTimestamp = value; }
        }
        Integer eventLine1AnyEdgeTimestamp;

        ///
        /// FrameID of the first frame when line 1 signal any edge was detected
        ///
        /// <value>The node associated with <c>EventLine1AnyEdgeFrameID</c>.</value>
        public virtual Integer EventLine1AnyEdgeFrameID
        {
            get { return eventLine1AnyEdgeFrameID; }
            set { eventLine1AnyEdgeFrameID = value; }
        }
        Integer eventLine1AnyEdgeFrameID;

        ///
        /// Trigger verification 0 was received
        ///
        /// <value>The node associated with <c>EventLinkTrigger0</c>.</value>
        public virtual Integer EventLinkTrigger0
        {
            get { return eventLinkTrigger0; }
            set { eventLinkTrigger0 = value; }
        }
        Integer eventLinkTrigger0;

        ///
        /// Timestamp of the trigger 0 event
        ///
        /// <value>The node associated with <c>EventLinkTrigger0Timestamp</c>.</value>
        public virtual Integer EventLinkTrigger0Timestamp
        {
            get { return eventLinkTrigger0Timestamp; }
            set { eventLinkTrigger0Timestamp = value; }
        }
        Integer eventLinkTrigger0Timestamp;

        ///
        /// FrameID of the frame associated to the trigger
        ///
        /// <value>The node associated with <c>EventLinkTrigger0FrameID</c>.</value>
        public virtual Integer EventLinkTrigger0FrameID
        {
            get { return eventLinkTrigger0FrameID; }
            set { eventLinkTrigger0FrameID = value; }
        }
        Integer eventLinkTrigger0FrameID;

        ///
        /// Trigger verification 1 was received
        ///
        /// <value>The node associated with <c>EventLinkTrigger1</c>.</value>
        public virtual Integer EventLinkTrigger1
        {
            get { return eventLinkTrigger1; }
            set { eventLinkTrigger1 = value; }
        }
        Integer eventLinkTrigger1;

        ///
        /// Timestamp of the trigger 1 event
        ///
        /// <value>The node associated with <c>EventLinkTrigger1Timestamp</c>.</value>
        public virtual Integer EventLinkTrigger1Timestamp
        {
            get { return eventLinkTrigger1Timestamp; }
            set { eventLinkTrigger1Timestamp = value; }
        }
        Integer eventLinkTrigger1Timestamp;

        ///
        /// FrameID of the frame associated to the trigger
        ///
        /// <value>The node associated with <c>EventLinkTrigger1FrameID</c>.</value>
        public virtual Integer EventLinkTrigger1FrameID
        {
            get { return eventLinkTrigger1FrameID; }
            set { eventLinkTrigger1FrameID = value; }
        }
        Integer eventLinkTrigger1FrameID;

        ///
        /// An Action Command was received at least one action device arrived too late
        ///
        /// <value>The node associated with <c>EventActionLate</c>.</value>
        public virtual Integer EventActionLate
        {
            get { return eventActionLate; }
            set { eventActionLate = value; }
        }
        Integer eventActionLate;

        ///
        /// Timestamp of the Action Late event
        ///
        /// <value>The node associated with <c>EventActionLateTimestamp</c>.</value>
        public virtual Integer EventActionLateTimestamp
        {
            get { return eventActionLateTimestamp; }
            set { eventActionLateTimestamp = value; }
        }
        Integer eventActionLateTimestamp;

        ///
        /// FrameID of the first frame to have an incorrect DeviceCurrentThroughput
        ///
        /// <value>The node associated with <c>EventActionLateFrameID</c>.</value>
        public virtual Integer EventActionLateFrameID
        {
            // This FrameID refers to DeviceCurrentThroughput in its own description, the same text
            // the link-speed FrameID uses. Go by the node name rather than the description.
            get { return eventActionLateFrameID; }
            set { eventActionLateFrameID = value; }
        }
        Integer eventActionLateFrameID;

        ///
        /// Link speed changed
        ///
        /// <value>The node associated with <c>EventLinkSpeedChange</c>.</value>
        public virtual Integer EventLinkSpeedChange
        {
            get { return eventLinkSpeedChange; }
            set { eventLinkSpeedChange = value; }
        }
        Integer eventLinkSpeedChange;

        ///
        /// Timestamp of the Link Speed change event
        ///
        /// <value>The node associated with <c>EventLinkSpeedChangeTimestamp</c>.</value>
        public virtual Integer EventLinkSpeedChangeTimestamp
        {
            get { return eventLinkSpeedChangeTimestamp; }
            set { eventLinkSpeedChangeTimestamp = value; }
        }
        Integer eventLinkSpeedChangeTimestamp;

        ///
        /// FrameID of the first frame to have an incorrect DeviceCurrentThroughput
        ///
        /// <value>The node associated with <c>EventLinkSpeedChangeFrameID</c>.</value>
        public virtual Integer EventLinkSpeedChangeFrameID
        {
            get { return eventLinkSpeedChangeFrameID; }
            set { eventLinkSpeedChangeFrameID = value; }
        }
        Integer eventLinkSpeedChangeFrameID;

        /// <value>The node associated with <c>UserSetDefault</c>.</value>
        public virtual Enumeration UserSetDefault
        {
            // Unlike most members here, this enumeration carries no summary text. Only its node
            // name describes it.
            get { return userSetDefault; }
            set { userSetDefault = value; }
        }
        Enumeration userSetDefault;

        ///
        /// Returns active sequencer set index
        ///
        /// <value>The node associated with <c>SequencerSetActive</c>.</value>
        public virtual Integer SequencerSetActive
        {
            // Reading this index gives the set the sequencer is using. The event FrameIDs above
            // refer to frames produced under that set.
            get { return sequencerSetActive; }
            set { sequencerSetActive = value; }
        }
        Integer sequencerSetActive;

        ///
        /// Access File Buffer
        ///
        /// <value>The node associated with <c>FileAccessBuffer</c>.</value>
        public virtual Register FileAccessBuffer
        {
            // This is a Register node, not a scalar, so it is read and written as a byte block
            // rather than as a single value.
            get { return fileAccessBuffer; }
            set { fileAccessBuffer = value; }
        }
        Register fileAccessBuffer;

        ///
        /// Changes to the SFNC extension below
        ///

        ///
        /// Specifies the selector for transfer-related features.
        ///
        /// <value>The node associated with <c>TransferSelector</c>.</value>
        public virtual Enumeration TransferSelector
        {
            // TransferSelector, and later TransferTriggerSelector and TransferStatusSelector,
            // choose which instance the dependent Transfer nodes address. Set the selector before
            // reading or writing the nodes that depend on it.
            get { return transferSelector; }
            set { transferSelector = value; }
        }
        Enumeration transferSelector;

        /// <value>The node associated with <c>TransferBurstCount</c>.</value>
        public virtual Integer TransferBurstCount
        {
            get { return transferBurstCount; }
            set { transferBurstCount = value; }
        }
        Integer transferBurstCount;

        ///
        /// Helps to aborts a transfer immediately, by resetting the target transfer process.
        ///
        /// <value>The node associated with <c>TransferAbort</c>.</value>
        public virtual Command TransferAbort
        {
            // The Transfer commands act on execution, not through this setter. Assigning the
            // property only replaces the stored Command object.
            get { return transferAbort; }
            set { transferAbort = value; }
        }
        Command transferAbort;

        ///
        /// Pauses the transfer immediately after the end of the current frame. In the case a alias parameter frame is being transferred, then the transfer pause occurs after the end of this alias parameter frame.
        ///
        /// <value>The node associated with <c>TransferPause</c>.</value>
        public virtual Command TransferPause
        {
            // A pause takes effect only after the current frame ends, so frames already in
            // transfer still complete.
            get { return transferPause; }
            set { transferPause = value; }
        }
        Command transferPause;

        ///
        /// Resumes a paused transfer of a frame. If this transfer is not paused, then, the command is ignored.A frame transfer can be paused by using given command.
        ///
        /// <value>The node associated with <c>TransferResume</c>.</value>
        public virtual Command TransferResume
        {
            // Resume is ignored when no transfer is paused, so calling it twice has no further
            // effect.
            get { return transferResume; }
            set { transferResume = value; }
        }
        Command transferResume;

        ///
        /// Type of transfer trigger.
        ///
        /// <value>The node associated with <c>TransferTriggerSelector</c>.</value>
        public virtual Enumeration TransferTriggerSelector
        {
            get { return transferTriggerSelector; }
            set { transferTriggerSelector = value; }
        }
        Enumeration transferTriggerSelector;

        ///
        /// Controls whether or not a transfer of a frame has to be triggered.
        ///
        /// <value>The node associated with <c>TransferTriggerMode</c>.</value>
        public virtual Enumeration TransferTriggerMode
        {
            get { return transferTriggerMode; }
            set { transferTriggerMode = value; }
        }
        Enumeration transferTriggerMode;

        ///
        /// Specifies the internal signal or physical Line that is the Transfer Start Trigger source.
        ///
        /// <value>The node associated with <c>TransferTriggerSource</c>.</value>
        public virtual Enumeration TransferTriggerSource
        {
            get { return transferTriggerSource; }
            set { transferTriggerSource = value; }
        }
        Enumeration transferTriggerSource;

        /// <value>The node associated with <c>TransferTriggerActivation</c>.</value>
        public virtual Enumeration TransferTriggerActivation
        {
            get { return transferTriggerActivation; }
            set { transferTriggerActivation = value; }
        }
        Enumeration transferTriggerActivation;

        ///
        /// Type of transfer status.
        ///
        /// <value>The node associated with <c>TransferStatusSelector</c>.</value>
        public virtual Enumeration TransferStatusSelector
        {
            get { return transferStatusSelector; }
            set { transferStatusSelector = value; }
        }
        Enumeration transferStatusSelector;

        ///
        /// Reads if transfer is currently active
        ///
        /// <value>The node associated with <c>TransferStatus</c>.</value>
        public virtual BoolNode TransferStatus
        {
            // TransferStatus reports the status chosen by TransferStatusSelector, so its meaning
            // changes with that selector.
            get { return transferStatus; }
            set { transferStatus = value; }
        }
        BoolNode transferStatus;

        ///
        /// Selects the component to transfer over the currently selected stream (i.e. whose stream channel is specified by the TransferStreamChannel feature).
        ///
        /// <value>The node associated with <c>TransferComponentSelector</c>.</value>
        public virtual Enumeration TransferComponentSelector
        {
            // The component is chosen within the stream channel given by TransferStreamChannel, so
            // set the channel first.
            get { return transferComponentSelector; }
            set { transferComponentSelector = value; }
        }
        Enumeration transferComponentSelector;

        ///
        /// Selects the stream channel over which to transfer. The meaning of the index is implementation-specific.
        ///
        /// <value>The node associated with <c>TransferStreamChannel</c>.</value>
        public virtual Integer TransferStreamChannel
        {
            // The meaning of this channel index depends on the device, so no fixed mapping from
            // number to stream should be assumed.
            get { return transferStreamChannel; }
            set { transferStreamChannel = value; }
        }
        Integer transferStreamChannel;

        ///
        /// Changes the metric unit settings in Scan3d features.Value -mm
        ///
        /// <value>The node associated with <c>Scan3dDistanceUnit</c>.</value>
        public virtual Enumeration Scan3dDistanceUnit
        {
            // Scan3d values below are expressed in the unit chosen here, given in its description
            // as millimetres.
            get { return scan3dDistanceUnit; }
            set { scan3dDistanceUnit = value; }
        }
        Enumeration scan3dDistanceUnit;

        ///
        /// Changes the coordinate system of the 3D coordinates.Values Spherical - spherical coordinate system with theta, phi and depth coordinates.  Cartesian - cartesian coordinate system with X, Y and Z coordinates.Both - both spherical and cartesian coordinate systems.
        ///
        /// <value>The node associated with <c>Scan3dCoordinateSystem</c>.</value>
        public virtual Enumeration Scan3dCoordinateSystem
        {
            // Spherical gives theta, phi and depth. Cartesian gives X, Y and Z. Both provides all
            // six, which changes which coordinates Scan3dCoordinateSelector can pick.
            get { return scan3dCoordinateSystem; }
            set { scan3dCoordinateSystem = value; }
        }
        Enumeration scan3dCoordinateSystem;

        ///
        /// Changes the output mode of the device depending on application.Values - DistanceAmplitude - Distance and amplitude are provided. 
        ///
        /// <value>The node associated with <c>Scan3dOutputMode</c>.</value>
        public virtual Enumeration Scan3dOutputMode
        {
            get { return scan3dOutputMode; }
            set { scan3dOutputMode = value; }
        }
        Enumeration scan3dOutputMode;

        ///
        /// Which reference points to use for coordinate system.Values CenterOfFirstOpticalElement -Center of the first optical element of the device. 
        ///
        /// <value>The node associated with <c>Scan3dCoordinateSystemReference</c>.</value>
        public virtual Enumeration Scan3dCoordinateSystemReference
        {
            get { return scan3dCoordinateSystemReference; }
            set { scan3dCoordinateSystemReference = value; }
        }
        Enumeration scan3dCoordinateSystemReference;

        ///
        /// Changes the 3D coordinate settings in Scan3d coordinate.
        ///
        /// <value>The node associated with <c>Scan3dCoordinateSelector</c>.</value>
        public virtual Enumeration Scan3dCoordinateSelector
        {
            // Scan3dAxisMin, Scan3dAxisMax and the transform and reference values apply to the
            // coordinate chosen here. Set this selector before reading them.
            get { return scan3dCoordinateSelector; }
            set { scan3dCoordinateSelector = value; }
        }
        Enumeration scan3dCoordinateSelector;

        ///
        /// Returns the minimum axis for the selected coordinate.
        ///
        /// <value>The node associated with <c>Scan3dAxisMin</c>.</value>
        public virtual Float Scan3dAxisMin
        {
            get { return scan3dAxisMin; }
            set { scan3dAxisMin = value; }
        }
        Float scan3dAxisMin;

        ///
        /// Returns the maximum axis for the selected coordinate.
        ///
        /// <value>The node associated with <c>Scan3dAxisMax</c>.</value>
        public virtual Float Scan3dAxisMax
        {
            get { return scan3dAxisMax; }
            set { scan3dAxisMax = value; }
        }
        Float scan3dAxisMax;

        ///
        /// Selects which coordinate transform to configure.
        ///
        /// <value>The node associated with <c>Scan3dCoordinateTransformSelector</c>.</value>
        public virtual Enumeration Scan3dCoordinateTransformSelector
        {
            // Scan3dTransformValue applies to the transform chosen by this selector.
            get { return scan3dCoordinateTransformSelector; }
            set { scan3dCoordinateTransformSelector = value; }
        }
        Enumeration scan3dCoordinateTransformSelector;

        ///
        /// Changes the Transform value that the selected reference coordinate's center is translated to.
        ///
        /// <value>The node associated with <c>Scan3dTransformValue</c>.</value>
        public virtual Float Scan3dTransformValue
        {
            get { return scan3dTransformValue; }
            set { scan3dTransformValue = value; }
        }
        Float scan3dTransformValue;

        ///
        /// Selects which coordinate reference to configure.
        ///
        /// <value>The node associated with <c>Scan3dCoordinateReferenceSelector</c>.</value>
        public virtual Enumeration Scan3dCoordinateReferenceSelector
        {
            // Scan3dCoordinateReferenceValue applies to the reference chosen by this selector.
            get { return scan3dCoordinateReferenceSelector; }
            set { scan3dCoordinateReferenceSelector = value; }
        }
        Enumeration scan3dCoordinateReferenceSelector;

        ///
        /// Changes the value of the selected coordinate reference.
        ///
        /// <value>The node associated with <c>Scan3dCoordinateReferenceValue</c>.</value>
        public virtual Float Scan3dCoordinateReferenceValue
        {
            get { return scan3dCoordinateReferenceValue; }
            set { scan3dCoordinateReferenceValue = value; }
        }
        Float scan3dCoordinateReferenceValue;

        ///
        /// Selects which part of the chunk data is configured.
        ///
        /// <value>The node associated with <c>ChunkPartSelector</c>.</value>
        public virtual Integer ChunkPartSelector
        {
            // The Chunk nodes that follow describe the part chosen here, so set this before
            // reading per-part chunk data.
            get { return chunkPartSelector; }
            set { chunkPartSelector = value; }
        }
        Integer chunkPartSelector;

        ///
        /// Selects image component for which data interpretation parameters are configured.
        ///
        /// <value>The node associated with <c>ChunkImageComponent</c>.</value>
        public virtual Enumeration ChunkImageComponent
        {
            get { return chunkImageComponent; }
            set { chunkImageComponent = value; }
        }
        Enumeration chunkImageComponent;

        ///
        /// Returns the minimum value for PixelDynamicRange BitField.
        ///
        /// <value>The node associated with <c>ChunkPixelDynamicRangeMin</c>.</value>
        public virtual Integer ChunkPixelDynamicRangeMin
        {
            // These Min and Max nodes bound the PixelDynamicRange bit field. They come per image
            // component, as chosen by ChunkImageComponent.
            get { return chunkPixelDynamicRangeMin; }
            set { chunkPixelDynamicRangeMin = value; }
        }
        Integer chunkPixelDynamicRangeMin;

        ///
        /// Returns the maximum value for PixelDynamicRange BitField.
        ///
        /// <value>The node associated with <c>ChunkPixelDynamicRangeMax</c>.</value>
        public virtual Integer ChunkPixelDynamicRangeMax
        {
            get { return chunkPixelDynamicRangeMax; }
            set { chunkPixelDynamicRangeMax = value; }
        }
        Integer chunkPixelDynamicRangeMax;

        ///
        /// The latched value of the command TimestampLatch.
        ///
        /// <value>The node associated with <c>ChunkTimestampLatchValue</c>.</value>
        public virtual Integer ChunkTimestampLatchValue
        {
            get { return chunkTimestampLatchValue; }
            set { chunkTimestampLatchValue = value; }
        }
        Integer chunkTimestampLatchValue;

        ///
        /// Selects which Counter to retrieve data for when CounterValue is active.
        ///
        /// <value>The node associated with <c>ChunkCounterSelector</c>.</value>
        public virtual Enumeration ChunkCounterSelector
        {
            // ChunkCounterValue reports the counter chosen here. ChunkTimerValue and the encoder
            // values follow the same rule with their own selectors.
            get { return chunkCounterSelector; }
            set { chunkCounterSelector = value; }
        }
        Enumeration chunkCounterSelector;

        ///
        /// The value of the Counter after the completion of an AT.
        ///
        /// <value>The node associated with <c>ChunkCounterValue</c>.</value>
        public virtual Integer ChunkCounterValue
        {
            get { return chunkCounterValue; }
            set { chunkCounterValue = value; }
        }
        Integer chunkCounterValue;

        ///
        /// Selects which timer to retrieve data for when TimerValue is active.
        ///
        /// <value>The node associated with <c>ChunkTimerSelector</c>.</value>
        public virtual Enumeration ChunkTimerSelector
        {
            get { return chunkTimerSelector; }
            set { chunkTimerSelector = value; }
        }
        Enumeration chunkTimerSelector;

        ///
        /// The current value of the selected timer.
        ///
        /// <value>The node associated with <c>ChunkTimerValue</c>.</value>
        public virtual Float ChunkTimerValue
        {
            // The timer value is a Float node, while the counter and encoder values are Integer
            // nodes. Read each with the matching node type.
            get { return chunkTimerValue; }
            set { chunkTimerValue = value; }
        }
        Float chunkTimerValue;

        ///
        /// Encoder selector to add chunk data for.
        ///
        /// <value>The node associated with <c>ChunkEncoderSelector</c>.</value>
        public virtual Enumeration ChunkEncoderSelector
        {
            get { return chunkEncoderSelector; }
            set { chunkEncoderSelector = value; }
        }
        Enumeration chunkEncoderSelector;

        ///
        /// Selects the ScanLine for which the encoder value will be sent along with the acquired image.
        ///
        /// <value>The node associated with <c>ChunkScanLineSelector</c>.</value>
        public virtual Integer ChunkScanLineSelector
        {
            // ChunkEncoderValue is the value for the ScanLine chosen here, and the encoder comes
            // from ChunkEncoderSelector. Set both before reading it.
            get { return chunkScanLineSelector; }
            set { chunkScanLineSelector = value; }
        }
        Integer chunkScanLineSelector;

        ///
        /// Encoder value for the chosen ScanLine.
        ///
        /// <value>The node associated with <c>ChunkEncoderValue</c>.</value>
        public virtual Integer ChunkEncoderValue
        {
            get { return chunkEncoderValue; }
            set { chunkEncoderValue = value; }
        }
        Integer chunkEncoderValue;

        ///
        /// Status of encoder.
        ///
        /// <value>The node associated with <c>ChunkEncoderStatus</c>.</value>
        public virtual Enumeration ChunkEncoderStatus
        {
            get { return chunkEncoderStatus; }
            set { chunkEncoderStatus = value; }
        }
        Enumeration chunkEncoderStatus;

        ///
        /// Selects which exposure time to retrieve data for when ExposureTimeValue is active.
        ///
        /// <value>The node associated with <c>ChunkExposureTimeSelector</c>.</value>
        public virtual Enumeration ChunkExposureTimeSelector
        {
            get { return chunkExposureTimeSelector; }
            set { chunkExposureTimeSelector = value; }
        }
        Enumeration chunkExposureTimeSelector;

        ///
        /// Gives the line pitch in Y dimension.
        ///
        /// <value>The node associated with <c>ChunkLinePitch</c>.</value>
        public virtual Integer ChunkLinePitch
        {
            get { return chunkLinePitch; }
            set { chunkLinePitch = value; }
        }
        Integer chunkLinePitch;

        ///
        /// Last source ID used to generate the image retrieved with the buffer.
        ///
        /// <value>The node associated with <c>ChunkSourceID</c>.</value>
        public virtual Enumeration ChunkSourceID
        {
            // The property name ends in ID while the backing field ends in Id. This is also true
            // of the other ID-suffixed chunk members.
            get { return chunkSourceId; }
            set { chunkSourceId = value; }
        }
        Enumeration chunkSourceId;

        ///
        /// Last source and region combination used to generate the image retrieved with the buffer.
        ///
        /// <value>The node associated with <c>ChunkRegionID</c>.</value>
        public virtual Enumeration ChunkRegionID
        {
            get { return chunkRegionId; }
            set { chunkRegionId = value; }
        }
        Enumeration chunkRegionId;

        ///
        /// Provides a monotonic block ID to check if a block is missing in the sequence.
        ///
        /// <value>The node associated with <c>ChunkTransferBlockID</c>.</value>
        public virtual Integer ChunkTransferBlockID
        {
            // The block ID rises monotonically, so a jump between consecutive buffers greater than
            // one shows that blocks were lost.
            get { return chunkTransferBlockId; }
            set { chunkTransferBlockId = value; }
        }
        Integer chunkTransferBlockId;

        ///
        /// Provides the stream id associated with the acquired image.
        ///
        /// <value>The node associated with <c>ChunkTransferStreamID</c>.</value>
        public virtual Enumeration ChunkTransferStreamID
        {
            get { return chunkTransferStreamId; }
            set { chunkTransferStreamId = value; }
        }
        Enumeration chunkTransferStreamId;

        ///
        /// Provides the count of Blocks remaining in the queue.
        ///
        /// <value>The node associated with <c>ChunkTransferQueueCurrentBlockCount</c>.</value>
        public virtual Integer ChunkTransferQueueCurrentBlockCount
        {
            get { return chunkTransferQueueCurrentBlockCount; }
            set { chunkTransferQueueCurrentBlockCount = value; }
        }
        Integer chunkTransferQueueCurrentBlockCount;

        ///
        /// Provides the Stream Channel corresponding to the component for the acquired image.
        ///
        /// <value>The node associated with <c>ChunkStreamChannelID</c>.</value>
        public virtual Integer ChunkStreamChannelID
        {
            get { return chunkStreamChannelId; }
            set { chunkStreamChannelId = value; }
        }
        Integer chunkStreamChannelId;

        ///
        /// Changes the metric unit settings in Scan3d features.
        ///
        /// <value>The node associated with <c>ChunkScan3dDistanceUnit</c>.</value>
        public virtual Enumeration ChunkScan3dDistanceUnit
        {
            // The ChunkScan3d nodes mirror the Scan3d settings but are read from each buffer's
            // chunk data. They describe how that frame was produced, not the device's current
            // setting.
            get { return chunkScan3dDistanceUnit; }
            set { chunkScan3dDistanceUnit = value; }
        }
        Enumeration chunkScan3dDistanceUnit;

        ///
        /// Changes the output mode of the device depending on application.
        ///
        /// <value>The node associated with <c>ChunkScan3dOutputMode</c>.</value>
        public virtual Enumeration ChunkScan3dOutputMode
        {
            get { return chunkScan3dOutputMode; }
            set { chunkScan3dOutputMode = value; }
        }
        Enumeration chunkScan3dOutputMode;

        ///
        /// Changes the coordinate system of the 3D coordinates.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateSystem</c>.</value>
        public virtual Enumeration ChunkScan3dCoordinateSystem
        {
            get { return chunkScan3dCoordinateSystem; }
            set { chunkScan3dCoordinateSystem = value; }
        }
        Enumeration chunkScan3dCoordinateSystem;

        ///
        /// Which reference coordinate to use for coordinate system.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateSystemReference</c>.</value>
        public virtual Enumeration ChunkScan3dCoordinateSystemReference
        {
            get { return chunkScan3dCoordinateSystemReference; }
            set { chunkScan3dCoordinateSystemReference = value; }
        }
        Enumeration chunkScan3dCoordinateSystemReference;

        ///
        /// Changes the 3D coordinate settings in Scan3d coordinate.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateSelector</c>.</value>
        public virtual Enumeration ChunkScan3dCoordinateSelector
        {
            get { return chunkScan3dCoordinateSelector; }
            set { chunkScan3dCoordinateSelector = value; }
        }
        Enumeration chunkScan3dCoordinateSelector;

        ///
        /// Scale of the selected coordinate.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateScale</c>.</value>
        public virtual Float ChunkScan3dCoordinateScale
        {
            // Scale and offset apply to the coordinate chosen by ChunkScan3dCoordinateSelector.
            // For example, with scale 0.5 and offset 10, a raw value of 100 maps to 60 in
            // ChunkScan3dDistanceUnit, assuming the usual raw times scale plus offset.
            get { return chunkScan3dCoordinateScale; }
            set { chunkScan3dCoordinateScale = value; }
        }
        Float chunkScan3dCoordinateScale;

        ///
        /// Offset of the selected coordinate.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateOffset</c>.</value>
        public virtual Float ChunkScan3dCoordinateOffset
        {
            get { return chunkScan3dCoordinateOffset; }
            set { chunkScan3dCoordinateOffset = value; }
        }
        Float chunkScan3dCoordinateOffset;

        /// <value>The node associated with <c>ChunkScan3dInvalidDataFlag</c>.</value>
        public virtual BoolNode ChunkScan3dInvalidDataFlag
        {
            // This flag carries no summary text. ChunkScan3dInvalidDataValue holds the value that
            // marks invalid data.
            get { return chunkScan3dInvalidDataFlag; }
            set { chunkScan3dInvalidDataFlag = value; }
        }
        BoolNode chunkScan3dInvalidDataFlag;

        ///
        /// Returns the ScanInvalidDataValue.
        ///
        /// <value>The node associated with <c>ChunkScan3dInvalidDataValue</c>.</value>
        public virtual Float ChunkScan3dInvalidDataValue
        {
            get { return chunkScan3dInvalidDataValue; }
            set { chunkScan3dInvalidDataValue = value; }
        }
        Float chunkScan3dInvalidDataValue;

        ///
        /// Returns the minimum axis for the selected coordinate.
        ///
        /// <value>The node associated with <c>ChunkScan3dAxisMin</c>.</value>
        public virtual Float ChunkScan3dAxisMin
        {
            get { return chunkScan3dAxisMin; }
            set { chunkScan3dAxisMin = value; }
        }
        Float chunkScan3dAxisMin;

        ///
        /// Returns the maximum axis for the selected coordinate.
        ///
        /// <value>The node associated with <c>ChunkScan3dAxisMax</c>.</value>
        public virtual Float ChunkScan3dAxisMax
        {
            get { return chunkScan3dAxisMax; }
            set { chunkScan3dAxisMax = value; }
        }
        Float chunkScan3dAxisMax;

        ///
        /// Selects which coordinate transformation to use.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateTransformSelector</c>.</value>
        public virtual Enumeration ChunkScan3dCoordinateTransformSelector
        {
            get { return chunkScan3dCoordinateTransformSelector; }
            set { chunkScan3dCoordinateTransformSelector = value; }
        }
        Enumeration chunkScan3dCoordinateTransformSelector;

        ///
        /// Returns the Transform value that the selected reference coordinate's center is translated to.
        ///
        /// <value>The node associated with <c>ChunkScan3dTransformValue</c>.</value>
        public virtual Float ChunkScan3dTransformValue
        {
            get { return chunkScan3dTransformValue; }
            set { chunkScan3dTransformValue = value; }
        }
        Float chunkScan3dTransformValue;

        ///
        /// Returns the coordinate reference selector.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateReferenceSelector</c>.</value>
        public virtual Enumeration ChunkScan3dCoordinateReferenceSelector
        {
            get { return chunkScan3dCoordinateReferenceSelector; }
            set { chunkScan3dCoordinateReferenceSelector = value; }
        }
        Enumeration chunkScan3dCoordinateReferenceSelector;

        ///
        /// Returns the value of the selected coordinate reference.
        ///
        /// <value>The node associated with <c>ChunkScan3dCoordinateReferenceValue</c>.</value>
        public virtual Float ChunkScan3dCoordinateReferenceValue
        {
            get { return chunkScan3dCoordinateReferenceValue; }
            set { chunkScan3dCoordinateReferenceValue = value; }
        }
        Float chunkScan3dCoordinateReferenceValue;

        ///
        /// Returns the calibration value FocalLength.
        ///
        /// <value>The node associated with <c>ChunkScan3dFocalLength</c>.</value>
        public virtual Float ChunkScan3dFocalLength
        {
            // FocalLength, Baseline and the principal point U and V are calibration values carried
            // with the buffer. Read them from the same buffer as the 3D data they calibrate.
            get { return chunkScan3dFocalLength; }
            set { chunkScan3dFocalLength = value; }
        }
        Float chunkScan3dFocalLength;

        ///
        /// Returns the value of the calibration parameter Baseline.
        ///
        /// <value>The node associated with <c>ChunkScan3dBaseline</c>.</value>
        public virtual Float ChunkScan3dBaseline
        {
            get { return chunkScan3dBaseline; }
            set { chunkScan3dBaseline = value; }
        }
        Float chunkScan3dBaseline;

        ///
        /// Returns the value of the calibration parameter U coordinate of principal points vector.
        ///
        /// <value>The node associated with <c>ChunkScan3dPrincipalPointU</c>.</value>
        public virtual Float ChunkScan3dPrincipalPointU
        {
            get { return chunkScan3dPrincipalPointU; }
            set { chunkScan3dPrincipalPointU = value; }
        }
        Float chunkScan3dPrincipalPointU;

        ///
        /// Returns the value of the calibration parameter V coordinate of principal points vector.
        ///
        /// <value>The node associated with <c>ChunkScan3dPrincipalPointV</c>.</value>
        public virtual Float ChunkScan3dPrincipalPointV
        {
            get { return chunkScan3dPrincipalPointV; }
            set { chunkScan3dPrincipalPointV = value; }
        }
        Float chunkScan3dPrincipalPointV;

    }
}
