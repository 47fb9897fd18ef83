/*
 * Prints the library version and every camera found, then exits with 1 if there is none. Otherwise
 * it initialises the first camera in continuous mode and grabs the requested number of frames, 5
 * by default. Each complete frame is converted to Mono8 to print its mean grey, the raw frame is
 * appended to an MJPG video at the camera's resulting frame rate, and the last frame is saved as
 * PNG. The finally block closes the video and ends acquisition and deinitialises the camera even
 * when a grab throws.
 */
using System;
using System.IO;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using SpinnakerNET.Video;

// Lists the cameras, then grabs frames from the first one, records them to an MJPG AVI file and
// saves the last as a PNG file.
// Usage: Acquisition [frame count] [output folder]
int frames = args.Length > 0 ? int.Parse(args[0]) : 5;
string folder = args.Length > 1 ? args[1] : ".";

using var system = new ManagedSystem();
LibraryVersion version = system.GetLibraryVersion();
Console.WriteLine($"Library version {version.major}.{version.minor}.{version.type}.{version.build}");

ManagedCameraList cameras = system.GetCameras();
Console.WriteLine($"{cameras.Count} cameras");
foreach (IManagedCamera listed in cameras)
    Console.WriteLine($"  {listed.TLDevice.DeviceModelName.Value} ({listed.GetDeviceSerialNumber()}), {listed.TLDevice.DeviceType.Value}");
if (cameras.Count == 0)
    return 1;

IManagedCamera camera = cameras[0];
INodeMap nodeMap = camera.Init();
// Continuous mode keeps frames coming from BeginAcquisition until EndAcquisition, which the
// multi-frame loop needs.
nodeMap.GetNode<IEnum>("AcquisitionMode").Value = new EnumValue("Continuous");
camera.ExposureTime.Value = 8000;
Console.WriteLine($"Acquiring {frames} frames of {camera.Width.Value} x {camera.Height.Value} {camera.PixelFormat.Value} at {camera.AcquisitionResultingFrameRate.Value:F1} fps");

using var processor = new ManagedImageProcessor();
processor.SetColorProcessing(ColorProcessingAlgorithm.HQ_LINEAR);
using var video = new ManagedSpinVideo();
string videoName = Path.Combine(folder, $"Acquisition-{camera.GetDeviceSerialNumber()}");
// The video's size and frame rate are read once from the camera, before acquisition starts.
video.Open(videoName, new MJPGOption
{
    frameRate = (float)camera.AcquisitionResultingFrameRate.Value,
    quality = 75,
    width = (int)camera.Width.Value,
    height = (int)camera.Height.Value,
});
camera.BeginAcquisition();
try
{
    for (int i = 0; i < frames; i++)
    {
        using IManagedImage raw = camera.GetNextImage(1000);
        // An incomplete frame still uses up one count, so fewer frames than asked may be recorded,
        // and no PNG is saved if the last one is incomplete.
        if (raw.IsIncomplete)
        {
            Console.WriteLine($"Frame {raw.FrameID} incomplete: {raw.ImageStatus}");
            continue;
        }
        using IManagedImage converted = processor.Convert(raw, PixelFormatEnums.Mono8);
        var statistics = new ManagedImageStatistics();
        converted.CalculateStatistics(statistics);
        float mean = 0;
        statistics.GetMean(StatisticsChannel.Grey, ref mean);
        Console.WriteLine($"Frame {raw.FrameID}: {raw.Width} x {raw.Height} {raw.PixelFormatName}, mean grey {mean:F1}");
        video.Append(raw);
        if (i == frames - 1)
        {
            string file = Path.Combine(folder, $"Acquisition-{camera.GetDeviceSerialNumber()}-{raw.FrameID}.png");
            converted.Save(file);
            Console.WriteLine($"Saved {file}");
        }
    }
}
finally
{
    video.Close();
    Console.WriteLine($"Recorded {videoName}.avi");
    camera.EndAcquisition();
    camera.DeInit();
}
return 0;
