/*
 * Declares what an image drawing control offers its owner: taking a camera, starting and stopping
 * acquisition, and switching display options, tools and side windows on or off.
 */
namespace SpinnakerNET.GUI
{
    internal interface IDrawingControl
    {
        // Supplies a reference of the SpinInterface (camera) to the view model
        bool SetCamera(IManagedCamera camera, bool BeginAcquisition);
        void Start();
        bool Snap();
        bool Stop();
        void EnableDrawImage(bool drawImage);
        void EnableConvertImage(bool convertImage);
        void SetDrawCrosshair(bool DrawCrossHair);
        void SetStretchToFit(bool enable);
        /// <summary>
        /// The angle is unsigned, so negative rotations cannot be passed in.
        /// </summary>
        void SetRotationAngle(uint angle);
        void SaveImage();
        void Save3DData();
        void CleanUp();
        void SetCursorTracking(bool enable);
        void Disconnect();
        /// <summary>
        /// The flag chooses between hardware and software rendering.
        /// </summary>
        void SetRenderingMethod(bool HWRenderingEnabled);
        void ToggleHistogramWindow();
        void ToggleRecordingWindow();
        void ToggleShadingWindow();
        void ToggleColorCorrectionWindow();
        void ToggleViewDimension();
        void ZoomIn();
        void ZoomOut();
        void ToggleLoupeTool();
        bool GetImageHoldingStatus();
        bool GetShadingAvailability();
        void SetZoomPercentage(double zoomPercentage);
    }
}
