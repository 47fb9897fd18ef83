/*
 * Tests check the typed node layer of a camera's node map. Each test instance opens a system,
 * initialises the first listed camera in the constructor, and keeps the returned node map. Dispose
 * deinitialises that camera and then disposes the system. Tests look nodes up by name with
 * GetNode<T> and check the concrete classes behind the interfaces, range and access errors, nodes
 * that depend on other nodes, enumeration conversions, update events, polling and categories. The
 * class belongs to the "System" collection, so its tests run one after another and never alongside
 * the other tests that open a system.
 */
using System;
using System.Linq;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using Xunit;

namespace SpinnakerTests
{
    /// <summary>The GenApi node layer over the node map of the first (GigE colour) stand-in camera.</summary>
    [Collection("System")]
    public class GenApiTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own system,
        /// together with the constructor and Dispose below.
        /// </summary>
        private readonly ManagedSystem _system = new ManagedSystem();
        private readonly IManagedCamera _camera;
        private readonly INodeMap _map;

        public GenApiTests()
        {
            // Index 0 is the first camera the system lists. The node names and defaults used below
            // belong to that camera, the GigE colour model.
            _camera = _system.GetCameras()[0];
            // Init returns the camera's node map, and every test reads and writes nodes through
            // it.
            _map = _camera.Init();
        }

        public void Dispose()
        {
            // The camera is deinitialised before the system that listed it is disposed.
            _camera.DeInit();
            _system.Dispose();
        }

        [Fact]
        public void EachNodeKindIsReadAndWrittenThroughItsExactClass()
        {
            IInteger width = _map.GetNode<IInteger>("Width");
            // GetNode<IInteger> hands back an object whose runtime type is Integer. Reading it
            // again through GetNode<Integer> shows the write reached the same node.
            Assert.IsType<Integer>(width);
            width.Value = 320;
            Assert.Equal(320, _map.GetNode<Integer>("Width").Value);

            IFloat exposure = _map.GetNode<IFloat>("ExposureTime");
            exposure.Value = 1234.5;
            Assert.Equal(1234.5, _map.GetNode<IFloat>("ExposureTime").Value);
            // The unit string of ExposureTime is "us", so the values written here are
            // microseconds.
            Assert.Equal("us", exposure.Unit);

            IBool rateEnable = _map.GetNode<IBool>("AcquisitionFrameRateEnable");
            rateEnable.Value = true;
            // The boolean node's concrete class is BoolNode, and a value written through IBool
            // reads back through that class.
            Assert.True(_map.GetNode<BoolNode>("AcquisitionFrameRateEnable").Value);

            IString userId = _map.GetNode<IString>("DeviceUserID");
            userId.Value = "left";
            // The string node reads back through StringReg.
            Assert.Equal("left", _map.GetNode<StringReg>("DeviceUserID").Value);

            // A command acts on the device: a saved user set brings the width back when loaded.
            Assert.IsType<Command>(_map.GetNode<IValue>("UserSetSave"));
            // The selector chooses UserSet1 as the set that the save and load commands below act
            // on.
            _map.GetNode<IEnum>("UserSetSelector").Value = new EnumValue("UserSet1");
            _map.GetNode<ICommand>("UserSetSave").Execute();
            // IsDone is expected to report completion straight after Execute returns.
            Assert.True(_map.GetNode<ICommand>("UserSetSave").IsDone());
            // Width moves from the saved 320 to 160. Loading UserSet1 must then restore 320.
            width.Value = 160;
            _map.GetNode<ICommand>("UserSetLoad").Execute();
            Assert.Equal(320, width.Value);

            // LUTValueAll is a raw register node, read and written as bytes rather than as a typed
            // value.
            IRegister lut = _map.GetNode<IRegister>("LUTValueAll");
            lut.Write(new byte[] { 1, 2, 3 });
            byte[] read = null;
            // Read fills the ref array. Starting from null, it comes back as the whole 2048-byte
            // register.
            lut.Read(ref read);
            Assert.Equal(2048, read.Length);
            // Only three bytes were written, so the fourth byte reads 0.
            Assert.Equal(new byte[] { 1, 2, 3, 0 }, read.Take(4));

            Assert.IsType<Enumeration>(_map.GetNode<IValue>("PixelFormat"));
            // GetNode returns null for a name the map doesn't have.
            Assert.Null(_map.GetNode<IValue>("NoSuchNode"));
            // GetNode also returns null when the node exists but has another type. Width is an
            // integer, so asking for IFloat gives null.
            Assert.Null(_map.GetNode<IFloat>("Width"));
        }

        [Fact]
        public void WritesOutOfRangeOffIncrementOrToReadOnlyNodesFail()
        {
            IInteger width = _map.GetNode<IInteger>("Width");
            // Max + Increment is one step past the top of the range, so the write fails with
            // OUT_OF_RANGE.
            var ex = Assert.Throws<SpinnakerException>(() => width.Value = width.Max + width.Increment);
            Assert.Equal(Error.SPINNAKER_ERR_GENICAM_OUT_OF_RANGE, ex.ErrorCode);
            // 321 is below the widths of 600 and 640 used elsewhere but falls off the increment
            // grid. It gets the same OUT_OF_RANGE code.
            Assert.Equal(Error.SPINNAKER_ERR_GENICAM_OUT_OF_RANGE, Assert.Throws<SpinnakerException>(() => width.Value = 321).ErrorCode);
            // A gain of 100.0 must fail too. Only the exception type is checked here, not its
            // code.
            Assert.Throws<SpinnakerException>(() => _map.GetNode<IFloat>("Gain").Value = 100.0);

            IInteger sensorWidth = _map.GetNode<IInteger>("SensorWidth");
            // SensorWidth is read-only. A write fails with ACCESS, which differs from the range
            // errors above.
            Assert.False(sensorWidth.IsWritable);
            Assert.Equal(Error.SPINNAKER_ERR_GENICAM_ACCESS, Assert.Throws<SpinnakerException>(() => sensorWidth.Value = 8).ErrorCode);
        }

        [Fact]
        public void AccessAndRangesFollowOtherNodes()
        {
            // Exposure is set by the camera while ExposureAuto is not Off.
            _map.GetNode<IEnum>("ExposureAuto").Value = new EnumValue("Continuous");
            // While ExposureAuto is Continuous, ExposureTime reports not writable. Setting it back
            // to Off makes it writable again.
            Assert.False(_map.GetNode<IFloat>("ExposureTime").IsWritable);
            _map.GetNode<IEnum>("ExposureAuto").Value = new EnumValue("Off");
            Assert.True(_map.GetNode<IFloat>("ExposureTime").IsWritable);

            // The offset can move the image only as far as the width leaves room.
            _map.GetNode<IInteger>("Width").Value = 600;
            // With Width 600 the offset maximum is 40, so the two add up to 640. That is the same
            // sum as Width 64 with OffsetX 576 in the acquisition tests.
            Assert.Equal(40, _map.GetNode<IInteger>("OffsetX").Max);

            _map.GetNode<IFloat>("ExposureTime").Value = 50000;
            // An exposure of 50000 us is 0.05 s, so the resulting rate is 1 / 0.05 = 20 frames per
            // second, compared to six decimal places.
            Assert.Equal(20.0, _map.GetNode<IFloat>("AcquisitionResultingFrameRate").Value, 6);
        }

        [Fact]
        public void EnumerationEntriesSymbolicsAndEnumValueConversions()
        {
            IEnum pixelFormat = _map.GetNode<IEnum>("PixelFormat");
            // Symbolics lists the entry names in the enumeration's order, with one entry per name.
            Assert.Equal(new[] { "BayerRG8", "BayerRG16", "Mono8", "Mono16", "RGB8" }, pixelFormat.Symbolics);
            Assert.Equal(5, pixelFormat.Entries.Length);
            // An entry's Value is the number of the matching PixelFormatEnums member. A name that
            // isn't an entry gives null.
            Assert.Equal((long)PixelFormatEnums.Mono8, pixelFormat.GetEntryByName("Mono8").Value);
            Assert.Null(pixelFormat.GetEntryByName("Mono12"));

            pixelFormat.Value = new EnumValue("Mono16");
            // An EnumValue set by name reads back the same way through String, a comparison with a
            // long, a string cast, and the node's ToString.
            Assert.Equal("Mono16", pixelFormat.Value.String);
            Assert.True(pixelFormat.Value == (long)PixelFormatEnums.Mono16);
            Assert.Equal("Mono16", (string)pixelFormat.Value);
            Assert.Equal("Mono16", _map.GetNode<Enumeration>("PixelFormat").ToString());

            // Setting the node from an entry's integer Value, instead of a name, selects that same
            // entry.
            pixelFormat.Value = pixelFormat.GetEntryByName("RGB8").Value;
            Assert.Equal("RGB8", pixelFormat.Value.ToString());
            // An entry converts implicitly to its symbolic name, so Entries[0] gives the first
            // name in Symbolics.
            string symbolic = pixelFormat.Entries[0];
            Assert.Equal("BayerRG8", symbolic);

            var ex = Assert.Throws<SpinnakerException>(() => pixelFormat.Value = new EnumValue("Mono12"));
            // A name that is not among the entries fails with INVALID_ARGUMENT rather than
            // OUT_OF_RANGE.
            Assert.Equal(Error.SPINNAKER_ERR_GENICAM_INVALID_ARGUMENT, ex.ErrorCode);
        }

        [Fact]
        public void UpdatedReachesTheWrapperListeningUntilRemoved()
        {
            IInteger observed = _map.GetNode<IInteger>("OffsetX");
            int calls = 0;
            INode seen = null;
            // The handler counts calls and keeps the last node passed to it, so the test can check
            // which object the event reports.
            NodeEventHandler handler = node => { calls++; seen = node; };
            observed.Updated += handler;

            // A new width moves the offset's range, so the offset's listeners hear of it.
            _map.GetNode<IInteger>("Width").Value = 320;
            Assert.True(calls > 0);
            // Assert.Same requires the event to pass the very wrapper the handler was added to,
            // not just a node with the same name.
            Assert.Same(observed, seen);

            // Once the handler is removed, a later width change, which again moves the offset's
            // range, must not reach it.
            observed.Updated -= handler;
            calls = 0;
            _map.GetNode<IInteger>("Width").Value = 160;
            Assert.Equal(0, calls);
        }

        [Fact]
        public void PollingTellsListenersOfPolledNodesOnceTheirIntervalElapsed()
        {
            IFloat temperature = _map.GetNode<IFloat>("DeviceTemperature");
            int calls = 0;
            temperature.Updated += node => calls++;
            // DeviceTemperature has a polling interval of 1000 ms.
            Assert.Equal(1000, temperature.PollingTime);
            _map.Poll(600);
            Assert.Equal(0, calls);
            // Poll adds up the elapsed milliseconds. The first 600 stays below 1000 and raises
            // nothing. The second brings the total to 1200, so the listener is called once.
            _map.Poll(600);
            Assert.Equal(1, calls);
            // A PollingTime of -1 marks Width as a node that is not polled.
            Assert.Equal(-1, _map.GetNode<IValue>("Width").PollingTime);
        }

        [Fact]
        public void CategoriesAndSelectorsListTheirFeatures()
        {
            // The map indexer looks nodes up by name. Root is a category, and one of its features
            // is the ImageFormatControl category.
            var root = (ICategory)_map["Root"];
            Assert.IsType<Category>(root);
            Assert.Contains(root.Features, f => f.Name == "ImageFormatControl" && f is ICategory);
            var format = (ICategory)_map["ImageFormatControl"];
            // Single also requires Width to appear exactly once among that category's features.
            Assert.IsType<Integer>(format.Features.Single(f => f.Name == "Width"));

            IValue selector = _map.GetNode<IValue>("LUTIndex");
            Assert.True(selector.IsSelector);
            // LUTIndex is a selector whose only selected feature is LUTValue.
            Assert.Equal(new[] { "LUTValue" }, ((ISelector)selector).SelectedFeatures.Select(f => f.Name));

            // A selected node keeps one value per selector entry.
            _map.GetNode<IInteger>("LUTIndex").Value = 3;
            // 77 is stored under index 3. Index 4 still reads 0, and returning to index 3 brings
            // back 77.
            _map.GetNode<IInteger>("LUTValue").Value = 77;
            _map.GetNode<IInteger>("LUTIndex").Value = 4;
            Assert.Equal(0, _map.GetNode<IInteger>("LUTValue").Value);
            _map.GetNode<IInteger>("LUTIndex").Value = 3;
            Assert.Equal(77, _map.GetNode<IInteger>("LUTValue").Value);
        }
    }
}
