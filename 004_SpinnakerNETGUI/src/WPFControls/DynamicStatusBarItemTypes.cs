/*
 * Names the readouts a status bar item can show, such as cursor position, frame rates, image size
 * and frame metadata, with undefined last.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    public enum DynamicStatusBarItemTypes
    {
        cursorposition,
        pixelvalue,
        depthvalue,
        zoomlevel,
        displaysize,
        processedfps,
        displayfps,
        receivedfps,
        cameraleaderfps,
        seconds,
        millisecond,
        width,
        height,
        pixelformat,
        bpp,
        frameid,
        timestamp,
        compressionratio,
        streamindex,
        undefined
    }
}
