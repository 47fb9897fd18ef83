/*
 * Declares value types that give names to camera and acquisition settings (pixel formats, pixel
 * sizes, regions, 3D scan coordinates, sensor, sequencer, serial-port, stream, transport-layer,
 * test and timer options) plus one fixed-size struct. The types hold no state and do not refer to
 * one another. Most enums take implicit values counted from 0 and end with a sentinel such as
 * NUM_REGIONMODE, whose value equals the number of members before it. Adding or reordering a
 * member therefore shifts every later value and the count. TIFFCompressionMethod, TLPayloadType
 * and TLPixelFormatNamespace pin explicit numbers instead. The import supplies StructLayout for
 * the struct.
 */
using System.Runtime.InteropServices;

namespace SpinnakerNET {

/// <summary>
/// Values are positions in this list: Mono8 is 0, Mono16 is 1 and RGB8Packed is 2. The same names
/// appear in PixelFormatInfoSelectorEnums in another order, so converting between the two must go
/// by name, not by casting: this enum's Mono8 (0) cast to the selector type gives Mono1p.
/// </summary>
public enum PixelFormatEnums {
  Mono8,
  Mono16,
  RGB8Packed,
  BayerGR8,
  BayerRG8,
  BayerGB8,
  BayerBG8,
  BayerGR16,
  BayerRG16,
  BayerGB16,
  BayerBG16,
  /// <summary>
  /// Mono12Packed through YUV444Packed have no same-named member in PixelFormatInfoSelectorEnums,
  /// so a by-name conversion of these to the selector type finds no match.
  /// </summary>
  Mono12Packed,
  BayerGR12Packed,
  BayerRG12Packed,
  BayerGB12Packed,
  BayerBG12Packed,
  YUV411Packed,
  YUV422Packed,
  YUV444Packed,
  Mono12p,
  BayerGR12p,
  BayerRG12p,
  BayerGB12p,
  BayerBG12p,
  YCbCr8,
  YCbCr422_8,
  YCbCr411_8,
  BGR8,
  BGRa8,
  Mono10Packed,
  BayerGR10Packed,
  BayerRG10Packed,
  BayerGB10Packed,
  BayerBG10Packed,
  Mono10p,
  BayerGR10p,
  BayerRG10p,
  BayerGB10p,
  BayerBG10p,
  Mono1p,
  Mono2p,
  Mono4p,
  Mono8s,
  Mono10,
  Mono12,
  Mono14,
  Mono16s,
  Mono32f,
  BayerBG10,
  BayerBG12,
  BayerGB10,
  BayerGB12,
  BayerGR10,
  BayerGR12,
  BayerRG10,
  BayerRG12,
  RGBa8,
  RGBa10,
  RGBa10p,
  RGBa12,
  RGBa12p,
  RGBa14,
  RGBa16,
  RGB8,
  RGB8_Planar,
  RGB10,
  RGB10_Planar,
  RGB10p,
  RGB10p32,
  RGB12,
  RGB12_Planar,
  RGB12p,
  RGB14,
  RGB16,
  RGB16s,
  RGB32f,
  RGB16_Planar,
  RGB565p,
  BGRa10,
  BGRa10p,
  BGRa12,
  BGRa12p,
  BGRa14,
  BGRa16,
  RGBa32f,
  BGR10,
  BGR10p,
  BGR12,
  BGR12p,
  BGR14,
  BGR16,
  BGR565p,
  R8,
  R10,
  R12,
  R16,
  G8,
  G10,
  G12,
  G16,
  B8,
  B10,
  B12,
  B16,
  Coord3D_ABC8,
  Coord3D_ABC8_Planar,
  Coord3D_ABC10p,
  Coord3D_ABC10p_Planar,
  Coord3D_ABC12p,
  Coord3D_ABC12p_Planar,
  Coord3D_ABC16,
  Coord3D_ABC16_Planar,
  Coord3D_ABC32f,
  Coord3D_ABC32f_Planar,
  Coord3D_AC8,
  Coord3D_AC8_Planar,
  Coord3D_AC10p,
  Coord3D_AC10p_Planar,
  Coord3D_AC12p,
  Coord3D_AC12p_Planar,
  Coord3D_AC16,
  Coord3D_AC16_Planar,
  Coord3D_AC32f,
  Coord3D_AC32f_Planar,
  Coord3D_A8,
  Coord3D_A10p,
  Coord3D_A12p,
  Coord3D_A16,
  Coord3D_A32f,
  Coord3D_B8,
  Coord3D_B10p,
  Coord3D_B12p,
  Coord3D_B16,
  Coord3D_B32f,
  Coord3D_C8,
  Coord3D_C10p,
  Coord3D_C12p,
  Coord3D_C16,
  Coord3D_C32f,
  Confidence1,
  Confidence1p,
  Confidence8,
  Confidence16,
  Confidence32f,
  BiColorBGRG8,
  BiColorBGRG10,
  BiColorBGRG10p,
  BiColorBGRG12,
  BiColorBGRG12p,
  BiColorRGBG8,
  BiColorRGBG10,
  BiColorRGBG10p,
  BiColorRGBG12,
  BiColorRGBG12p,
  SCF1WBWG8,
  SCF1WBWG10,
  SCF1WBWG10p,
  SCF1WBWG12,
  SCF1WBWG12p,
  SCF1WBWG14,
  SCF1WBWG16,
  SCF1WGWB8,
  SCF1WGWB10,
  SCF1WGWB10p,
  SCF1WGWB12,
  SCF1WGWB12p,
  SCF1WGWB14,
  SCF1WGWB16,
  SCF1WGWR8,
  SCF1WGWR10,
  SCF1WGWR10p,
  SCF1WGWR12,
  SCF1WGWR12p,
  SCF1WGWR14,
  SCF1WGWR16,
  SCF1WRWG8,
  SCF1WRWG10,
  SCF1WRWG10p,
  SCF1WRWG12,
  SCF1WRWG12p,
  SCF1WRWG14,
  SCF1WRWG16,
  YCbCr8_CbYCr,
  YCbCr10_CbYCr,
  YCbCr10p_CbYCr,
  YCbCr12_CbYCr,
  YCbCr12p_CbYCr,
  YCbCr411_8_CbYYCrYY,
  YCbCr422_8_CbYCrY,
  YCbCr422_10,
  YCbCr422_10_CbYCrY,
  YCbCr422_10p,
  YCbCr422_10p_CbYCrY,
  YCbCr422_12,
  YCbCr422_12_CbYCrY,
  YCbCr422_12p,
  YCbCr422_12p_CbYCrY,
  YCbCr601_8_CbYCr,
  YCbCr601_10_CbYCr,
  YCbCr601_10p_CbYCr,
  YCbCr601_12_CbYCr,
  YCbCr601_12p_CbYCr,
  YCbCr601_411_8_CbYYCrYY,
  YCbCr601_422_8,
  YCbCr601_422_8_CbYCrY,
  YCbCr601_422_10,
  YCbCr601_422_10_CbYCrY,
  YCbCr601_422_10p,
  YCbCr601_422_10p_CbYCrY,
  YCbCr601_422_12,
  YCbCr601_422_12_CbYCrY,
  YCbCr601_422_12p,
  YCbCr601_422_12p_CbYCrY,
  YCbCr709_8_CbYCr,
  YCbCr709_10_CbYCr,
  YCbCr709_10p_CbYCr,
  YCbCr709_12_CbYCr,
  YCbCr709_12p_CbYCr,
  YCbCr709_411_8_CbYYCrYY,
  YCbCr709_422_8,
  YCbCr709_422_8_CbYCrY,
  YCbCr709_422_10,
  YCbCr709_422_10_CbYCrY,
  YCbCr709_422_10p,
  YCbCr709_422_10p_CbYCrY,
  YCbCr709_422_12,
  YCbCr709_422_12_CbYCrY,
  YCbCr709_422_12p,
  YCbCr709_422_12p_CbYCrY,
  YUV8_UYV,
  YUV411_8_UYYVYY,
  YUV422_8,
  YUV422_8_UYVY,
  Polarized8,
  Polarized10p,
  Polarized12p,
  Polarized16,
  BayerRGPolarized8,
  BayerRGPolarized10p,
  BayerRGPolarized12p,
  BayerRGPolarized16,
  LLCMono8,
  LLCBayerRG8,
  JPEGMono8,
  JPEGColor8,
  /// <summary>
  /// Raw16 through GB12 likewise have no counterpart in PixelFormatInfoSelectorEnums.
  /// </summary>
  Raw16,
  Raw8,
  R12_Jpeg,
  GR12_Jpeg,
  GB12_Jpeg,
  B12_Jpeg,
  GR12,
  GB12,
  /// <summary>
  /// UNKNOWN_PIXELFORMAT sits after every named format and before the sentinel, so NUM_PIXELFORMAT
  /// counts it too, and a loop running up to NUM_PIXELFORMAT visits it last.
  /// </summary>
  UNKNOWN_PIXELFORMAT,
  NUM_PIXELFORMAT,
};

/// <summary>
/// Numbers the shared names by its own order, so Mono1p is 0 here and Mono8 is 3. It ends directly
/// at its sentinel with no unknown member, so default(PixelFormatInfoSelectorEnums) is Mono1p.
/// </summary>
public enum PixelFormatInfoSelectorEnums {
  Mono1p,
  Mono2p,
  Mono4p,
  Mono8,
  Mono8s,
  Mono10,
  Mono10p,
  Mono12,
  Mono12p,
  Mono14,
  Mono16,
  Mono16s,
  Mono32f,
  BayerBG8,
  BayerBG10,
  BayerBG10p,
  BayerBG12,
  BayerBG12p,
  BayerBG16,
  BayerGB8,
  BayerGB10,
  BayerGB10p,
  BayerGB12,
  BayerGB12p,
  BayerGB16,
  BayerGR8,
  BayerGR10,
  BayerGR10p,
  BayerGR12,
  BayerGR12p,
  BayerGR16,
  BayerRG8,
  BayerRG10,
  BayerRG10p,
  BayerRG12,
  BayerRG12p,
  BayerRG16,
  RGBa8,
  RGBa10,
  RGBa10p,
  RGBa12,
  RGBa12p,
  RGBa14,
  RGBa16,
  RGB8,
  RGB8_Planar,
  RGB10,
  RGB10_Planar,
  RGB10p,
  RGB10p32,
  RGB12,
  RGB12_Planar,
  RGB12p,
  RGB14,
  RGB16,
  RGB16s,
  RGB32f,
  RGB16_Planar,
  RGB565p,
  BGRa8,
  BGRa10,
  BGRa10p,
  BGRa12,
  BGRa12p,
  BGRa14,
  BGRa16,
  RGBa32f,
  BGR8,
  BGR10,
  BGR10p,
  BGR12,
  BGR12p,
  BGR14,
  BGR16,
  BGR565p,
  R8,
  R10,
  R12,
  R16,
  G8,
  G10,
  G12,
  G16,
  B8,
  B10,
  B12,
  B16,
  Coord3D_ABC8,
  Coord3D_ABC8_Planar,
  Coord3D_ABC10p,
  Coord3D_ABC10p_Planar,
  Coord3D_ABC12p,
  Coord3D_ABC12p_Planar,
  Coord3D_ABC16,
  Coord3D_ABC16_Planar,
  Coord3D_ABC32f,
  Coord3D_ABC32f_Planar,
  Coord3D_AC8,
  Coord3D_AC8_Planar,
  Coord3D_AC10p,
  Coord3D_AC10p_Planar,
  Coord3D_AC12p,
  Coord3D_AC12p_Planar,
  Coord3D_AC16,
  Coord3D_AC16_Planar,
  Coord3D_AC32f,
  Coord3D_AC32f_Planar,
  Coord3D_A8,
  Coord3D_A10p,
  Coord3D_A12p,
  Coord3D_A16,
  Coord3D_A32f,
  Coord3D_B8,
  Coord3D_B10p,
  Coord3D_B12p,
  Coord3D_B16,
  Coord3D_B32f,
  Coord3D_C8,
  Coord3D_C10p,
  Coord3D_C12p,
  Coord3D_C16,
  Coord3D_C32f,
  Confidence1,
  Confidence1p,
  Confidence8,
  Confidence16,
  Confidence32f,
  BiColorBGRG8,
  BiColorBGRG10,
  BiColorBGRG10p,
  BiColorBGRG12,
  BiColorBGRG12p,
  BiColorRGBG8,
  BiColorRGBG10,
  BiColorRGBG10p,
  BiColorRGBG12,
  BiColorRGBG12p,
  SCF1WBWG8,
  SCF1WBWG10,
  SCF1WBWG10p,
  SCF1WBWG12,
  SCF1WBWG12p,
  SCF1WBWG14,
  SCF1WBWG16,
  SCF1WGWB8,
  SCF1WGWB10,
  SCF1WGWB10p,
  SCF1WGWB12,
  SCF1WGWB12p,
  SCF1WGWB14,
  SCF1WGWB16,
  SCF1WGWR8,
  SCF1WGWR10,
  SCF1WGWR10p,
  SCF1WGWR12,
  SCF1WGWR12p,
  SCF1WGWR14,
  SCF1WGWR16,
  SCF1WRWG8,
  SCF1WRWG10,
  SCF1WRWG10p,
  SCF1WRWG12,
  SCF1WRWG12p,
  SCF1WRWG14,
  SCF1WRWG16,
  YCbCr8,
  YCbCr8_CbYCr,
  YCbCr10_CbYCr,
  YCbCr10p_CbYCr,
  YCbCr12_CbYCr,
  YCbCr12p_CbYCr,
  YCbCr411_8,
  YCbCr411_8_CbYYCrYY,
  YCbCr422_8,
  YCbCr422_8_CbYCrY,
  YCbCr422_10,
  YCbCr422_10_CbYCrY,
  YCbCr422_10p,
  YCbCr422_10p_CbYCrY,
  YCbCr422_12,
  YCbCr422_12_CbYCrY,
  YCbCr422_12p,
  YCbCr422_12p_CbYCrY,
  YCbCr601_8_CbYCr,
  YCbCr601_10_CbYCr,
  YCbCr601_10p_CbYCr,
  YCbCr601_12_CbYCr,
  YCbCr601_12p_CbYCr,
  YCbCr601_411_8_CbYYCrYY,
  YCbCr601_422_8,
  YCbCr601_422_8_CbYCrY,
  YCbCr601_422_10,
  YCbCr601_422_10_CbYCrY,
  YCbCr601_422_10p,
  YCbCr601_422_10p_CbYCrY,
  YCbCr601_422_12,
  YCbCr601_422_12_CbYCrY,
  YCbCr601_422_12p,
  YCbCr601_422_12p_CbYCrY,
  YCbCr709_8_CbYCr,
  YCbCr709_10_CbYCr,
  YCbCr709_10p_CbYCr,
  YCbCr709_12_CbYCr,
  YCbCr709_12p_CbYCr,
  YCbCr709_411_8_CbYYCrYY,
  YCbCr709_422_8,
  YCbCr709_422_8_CbYCrY,
  YCbCr709_422_10,
  YCbCr709_422_10_CbYCrY,
  YCbCr709_422_10p,
  YCbCr709_422_10p_CbYCrY,
  YCbCr709_422_12,
  YCbCr709_422_12_CbYCrY,
  YCbCr709_422_12p,
  YCbCr709_422_12p_CbYCrY,
  YUV8_UYV,
  YUV411_8_UYYVYY,
  YUV422_8,
  YUV422_8_UYVY,
  Polarized8,
  Polarized10p,
  Polarized12p,
  Polarized16,
  BayerRGPolarized8,
  BayerRGPolarized10p,
  BayerRGPolarized12p,
  BayerRGPolarized16,
  LLCMono8,
  LLCBayerRG8,
  JPEGMono8,
  JPEGColor8,
  NUM_PIXELFORMATINFOSELECTOR,
};

/// <summary>
/// The value is an index, not the bit count in the name: Bpp8 is 3, Bpp96 is 15 and NUM_PIXELSIZE
/// is 16. Code that needs the number of bits has to map the member rather than use its value.
/// </summary>
public enum PixelSizeEnums {
  Bpp1,
  Bpp2,
  Bpp4,
  Bpp8,
  Bpp10,
  Bpp12,
  Bpp14,
  Bpp16,
  Bpp20,
  Bpp24,
  Bpp30,
  Bpp32,
  Bpp36,
  Bpp48,
  Bpp64,
  Bpp96,
  NUM_PIXELSIZE,
};

/// <summary>
/// Four members valued 0 to 3, in the 0, 45, 90, 135 order their names carry, with no count
/// sentinel; the default is QUADRANT_I0.
/// </summary>
public enum PolarizationQuadrant {
  QUADRANT_I0,
  QUADRANT_I45,
  QUADRANT_I90,
  QUADRANT_I135,
};

public enum RegionDestinationEnums {
  Stream0,
  Stream1,
  Stream2,
  NUM_REGIONDESTINATION,
};

public enum RegionModeEnums {
  Off,
  On,
  NUM_REGIONMODE,
};

public enum RegionSelectorEnums {
  Region0,
  Region1,
  Region2,
  /// <summary>
  /// All is only the fourth position (3), not a bit combination of Region0 to Region2 (0, 1, 2), so
  /// it cannot be tested with bitwise operators; NUM_REGIONSELECTOR is 4 and counts All.
  /// </summary>
  All,
  NUM_REGIONSELECTOR,
};

/// <summary>
/// The temperature in a name is not its value: Tungsten2800K is 1 and Cloudy6500K is 5, while
/// General is 0 and is what an unset field holds.
/// </summary>
public enum RgbTransformLightSourceEnums {
  General,
  Tungsten2800K,
  WarmFluorescent3000K,
  CoolFluorescent4000K,
  Daylight5000K,
  Cloudy6500K,
  Shade8000K,
  Custom,
  NUM_RGBTRANSFORMLIGHTSOURCE,
};

/// <summary>
/// Lists the same six names in the same order as Scan3dCoordinateTransformSelectorEnums, so a
/// member maps to its namesake there by cast or by name alike, as long as both lists stay in step.
/// </summary>
public enum Scan3dCoordinateReferenceSelectorEnums {
  RotationX,
  RotationY,
  RotationZ,
  TranslationX,
  TranslationY,
  TranslationZ,
  NUM_SCAN3DCOORDINATEREFERENCESELECTOR,
};

public enum Scan3dCoordinateSelectorEnums {
  CoordinateA,
  CoordinateB,
  CoordinateC,
  NUM_SCAN3DCOORDINATESELECTOR,
};

public enum Scan3dCoordinateSystemEnums {
  Cartesian,
  Spherical,
  Cylindrical,
  NUM_SCAN3DCOORDINATESYSTEM,
};

public enum Scan3dCoordinateSystemReferenceEnums {
  Anchor,
  Transformed,
  NUM_SCAN3DCOORDINATESYSTEMREFERENCE,
};

public enum Scan3dCoordinateTransformSelectorEnums {
  RotationX,
  RotationY,
  RotationZ,
  TranslationX,
  TranslationY,
  TranslationZ,
  NUM_SCAN3DCOORDINATETRANSFORMSELECTOR,
};

public enum Scan3dDistanceUnitEnums {
  Millimeter,
  Meter,
  Inch,
  Pixel,
  NUM_SCAN3DDISTANCEUNIT,
};

/// <summary>
/// UncalibratedC is 0 and the default. Each _Linescan member follows its base mode, so CalibratedC
/// is 5, CalibratedC_Linescan is 6 and NUM_SCAN3DOUTPUTMODE is 11.
/// </summary>
public enum Scan3dOutputModeEnums {
  UncalibratedC,
  CalibratedABC_Grid,
  CalibratedABC_PointCloud,
  CalibratedAC,
  CalibratedAC_Linescan,
  CalibratedC,
  CalibratedC_Linescan,
  RectifiedC,
  RectifiedC_Linescan,
  DisparityC,
  DisparityC_Linescan,
  NUM_SCAN3DOUTPUTMODE,
};

public enum SensorBitDepthEnums {
  Resolution_10_Bit,
  Resolution_12_Bit,
  NUM_SENSORBITDEPTH,
};

/// <summary>
/// Tap counts live only in the names: One is 0, Four is 3, Eight is 4 and Ten is 5. SensorTapsEnums
/// repeats the list in the same order, so values line up member for member.
/// </summary>
public enum SensorDigitizationTapsEnums {
  One,
  Two,
  Three,
  Four,
  Eight,
  Ten,
  NUM_SENSORDIGITIZATIONTAPS,
};

public enum SensorRegisterReadWriteModeEnums {
  DirectRegisterAccess,
  NonVolatileRegisterAccess,
  NUM_SENSORREGISTERREADWRITEMODE,
};

public enum SensorShutterModeEnums {
  Global,
  Rolling,
  GlobalReset,
  NUM_SENSORSHUTTERMODE,
};

public enum SensorTapsEnums {
  One,
  Two,
  Three,
  Four,
  Eight,
  Ten,
  NUM_SENSORTAPS,
};

/// <summary>
/// Off and No come first in these sequencer enums, so an unset field holds Off or No (0), and On or
/// Yes is 1.
/// </summary>
public enum SequencerConfigurationModeEnums {
  Off,
  On,
  NUM_SEQUENCERCONFIGURATIONMODE,
};

public enum SequencerConfigurationValidEnums {
  No,
  Yes,
  NUM_SEQUENCERCONFIGURATIONVALID,
};

public enum SequencerModeEnums {
  Off,
  On,
  NUM_SEQUENCERMODE,
};

public enum SequencerSetValidEnums {
  No,
  Yes,
  NUM_SEQUENCERSETVALID,
};

public enum SequencerTriggerActivationEnums {
  RisingEdge,
  FallingEdge,
  AnyEdge,
  LevelHigh,
  LevelLow,
  NUM_SEQUENCERTRIGGERACTIVATION,
};

public enum SequencerTriggerSourceEnums {
  Off,
  FrameStart,
  NUM_SEQUENCERTRIGGERSOURCE,
};

/// <summary>
/// Values are indices, not rates: Baud300 is 0, Baud9600 is 5, Baud115200 is 10 and Baud921600 is
/// 13. A real rate has to come from the name or a mapping, not from the value.
/// </summary>
public enum SerialPortBaudRateEnums {
  Baud300,
  Baud600,
  Baud1200,
  Baud2400,
  Baud4800,
  Baud9600,
  Baud14400,
  Baud19200,
  Baud38400,
  Baud57600,
  Baud115200,
  Baud230400,
  Baud460800,
  Baud921600,
  NUM_SERIALPORTBAUDRATE,
};

public enum SerialPortParityEnums {
  None,
  Odd,
  Mark,
  Even,
  Space,
  NUM_SERIALPORTPARITY,
};

/// <summary>
/// SerialPort0 is the only real member, and NUM_SERIALPORTSELECTOR is 1.
/// </summary>
public enum SerialPortSelectorEnums {
  SerialPort0,
  NUM_SERIALPORTSELECTOR,
};

/// <summary>
/// Line0 to Line6 take 0 to 6 and Off follows at 7, so unlike several enums here, the default value
/// 0 is Line0, not Off.
/// </summary>
public enum SerialPortSourceEnums {
  Line0,
  Line1,
  Line2,
  Line3,
  Line4,
  Line5,
  Line6,
  Off,
  NUM_SERIALPORTSOURCE,
};

public enum SerialPortStopBitsEnums {
  Bits1,
  Bits1AndAHalf,
  Bits2,
  NUM_SERIALPORTSTOPBITS,
};

public enum SoftwareSignalSelectorEnums {
  SoftwareSignal0,
  SoftwareSignal1,
  SoftwareSignal2,
  NUM_SOFTWARESIGNALSELECTOR,
};

/// <summary>
/// SoftwareUpdateIdle is 0, the default. Values run in list order up to SoftwareUpdateFailedToStart
/// at 11, with NUM_SOFTWAREUPDATESTATUS at 12.
/// </summary>
public enum SoftwareUpdateStatusEnums {
  SoftwareUpdateIdle,
  SoftwareUpdateStarting,
  SoftwareUpdateEvaluateRunningFromFileSystem,
  SoftwareUpdateFileSystemSoftwareValidated,
  SoftwareUpdateFileSystemSoftwareVerified,
  SoftwareUpdateFileSystemSoftwareHasErrors,
  SoftwareUpdateActivateInFlashFailed,
  SoftwareUpdateNewSoftwareFailedToStart,
  SoftwareUpdateFileSystemAccessFailed,
  SoftwareUpdateLoadUpdatePackageFailed,
  SoftwareUpdatePackageIsCorrupt,
  SoftwareUpdateFailedToStart,
  NUM_SOFTWAREUPDATESTATUS,
};

public enum SourceSelectorEnums {
  Sensor1,
  Sensor2,
  NUM_SOURCESELECTOR,
};

/// <summary>
/// The sentinel is NumberOfStatisticsChannels rather than a NUM_ name. Grey is 0 and Lightness is
/// 6, so its value of 7 can size an array with one slot per channel.
/// </summary>
public enum StatisticsChannel {
  Grey,
  Red,
  Green,
  Blue,
  Hue,
  Saturation,
  Lightness,
  NumberOfStatisticsChannels,
};

public enum StereoResolutionEnums {
  FullRes,
  HalfRes,
  NUM_STEREORESOLUTION,
};

/// <summary>
/// Manual is the only mode, so a field of this type that is never set already holds Manual (0). The
/// sentinels in this group drop the underscore.
/// </summary>
public enum StreamBufferCountModeEnum {
  Manual,
  NUMSTREAMBUFFERCOUNTMODE,
};

public enum StreamBufferHandlingModeEnum {
  OldestFirst,
  OldestFirstOverwrite,
  NewestOnly,
  NewestFirst,
  NUMSTREAMBUFFERHANDLINGMODE,
};

public enum StreamModeEnum {
  Socket,
  LWF,
  ZenritroGigeVision,
  NUMSTREAMMODE,
};

/// <summary>
/// StreamTypeEnum and TLTypeEnum agree from GigEVision to USB3Vision (0 to 4), then part. Custom is
/// 5 here, while TLTypeEnum puts Mixed at 5 and Custom at 6, so casting StreamTypeEnum.Custom to
/// TLTypeEnum yields Mixed.
/// </summary>
public enum StreamTypeEnum {
  GigEVision,
  CameraLink,
  CameraLinkHS,
  CoaXPress,
  USB3Vision,
  Custom,
  NUMSTREAMTYPE,
};

/// <summary>
/// An opaque fixed-size block: Sequential layout with Size = 104 makes Marshal.SizeOf report 104
/// bytes although the one declared field takes only 8. The remaining bytes have no managed member,
/// and being internal, the type cannot be named outside its assembly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
internal struct SystemEventRedirector {
  /// <summary>
  /// The only field, and private, so no member outside the struct can name it; it covers just the
  /// first 8 of the 104 bytes.
  /// </summary>
  private long nativeData;
};

/// <summary>
/// Values are pinned and start at 1, so 0 has no member and default(TIFFCompressionMethod) is an
/// unnamed value. There is no count sentinel either, so the 1 to 8 range is visible only from this
/// list.
/// </summary>
public enum TIFFCompressionMethod {
  None = 1,
  PackBits = 2,
  Deflate = 3,
  AdobeDeflate = 4,
  CcittFax3 = 5,
  CcittFax4 = 6,
  Lzw = 7,
  Jpeg = 8,
}

/// <summary>
/// Numbers are explicit: 0 to 10 are contiguous, then the list jumps to 1000 to 1003. Casting any
/// int in between, such as 11 or 999, gives a value with no name, which Enum.IsDefined reports as
/// false.
/// </summary>
public enum TLPayloadType {
  TLPAYLOAD_TYPE_UNKNOWN = 0,
  TLPAYLOAD_TYPE_IMAGE = 1,
  TLPAYLOAD_TYPE_RAW_DATA = 2,
  TLPAYLOAD_TYPE_FILE = 3,
  TLPAYLOAD_TYPE_CHUNK_DATA = 4,
  TLPAYLOAD_TYPE_JPEG = 5,
  TLPAYLOAD_TYPE_JPEG2000 = 6,
  TLPAYLOAD_TYPE_H264 = 7,
  TLPAYLOAD_TYPE_CHUNK_ONLY = 8,
  TLPAYLOAD_TYPE_DEVICE_SPECIFIC = 9,
  TLPAYLOAD_TYPE_MULTI_PART = 10,
  TLPAYLOAD_TYPE_CUSTOM_ID = 1000,
  TLPAYLOAD_TYPE_LOSSLESS_COMPRESSED = 1001,
  TLPAYLOAD_TYPE_LOSSY_COMPRESSED = 1002,
  TLPAYLOAD_TYPE_JPEG_LOSSLESS_COMPRESSED = 1003,
};

/// <summary>
/// As in TLPayloadType, values are explicit with a gap from 5 to 999 before
/// TLPIXELFORMAT_NAMESPACE_CUSTOM_ID at 1000; UNKNOWN is 0 and the default.
/// </summary>
public enum TLPixelFormatNamespace {
  TLPIXELFORMAT_NAMESPACE_UNKNOWN = 0,
  TLPIXELFORMAT_NAMESPACE_GEV = 1,
  TLPIXELFORMAT_NAMESPACE_IIDC = 2,
  TLPIXELFORMAT_NAMESPACE_PFNC_16BIT = 3,
  TLPIXELFORMAT_NAMESPACE_PFNC_32BIT = 4,
  TLPIXELFORMAT_NAMESPACE_CUSTOM_ID = 1000,
};

/// <summary>
/// Mixed appears only here and not in StreamTypeEnum, which moves Custom to 6 and NUMTLTYPE to 7.
/// </summary>
public enum TLTypeEnum {
  GigEVision,
  CameraLink,
  CameraLinkHS,
  CoaXPress,
  USB3Vision,
  Mixed,
  Custom,
  NUMTLTYPE,
};

/// <summary>
/// NotSupported is 0 and the default, so an unset field reads as not supported rather than Disabled
/// (1).
/// </summary>
public enum ZenritroGigeVisionFilterDriverStatusEnum {
  NotSupported,
  Disabled,
  Enabled,
  NUMZENRITROGIGEVISIONFILTERDRIVERSTATUS,
};

/// <summary>
/// Off leads each of the test enums here, so an unset field of any of them holds Off (0).
/// </summary>
public enum TestImageSelectorEnums {
  Off,
  AdimecTestPattern,
  UniformVideoLevel,
  DiagonalPattern,
  DiagonalPatternRunning,
  SensorGradient,
  NUM_TESTIMAGESELECTOR,
};

public enum TestModeEnums {
  Off,
  Mode1,
  NUM_TESTMODE,
};

public enum TestPatternEnums {
  Off,
  Increment,
  SensorTestPattern,
  VariableFrameSequence,
  NUM_TESTPATTERN,
};

public enum TestPatternGeneratorSelectorEnums {
  Sensor,
  PipelineStart,
  NUM_TESTPATTERNGENERATORSELECTOR,
};

/// <summary>
/// Timer0 to Timer2 are 0 to 2, and NUM_TIMERSELECTOR is 3, the number of timers a loop over this
/// selector covers.
/// </summary>
public enum TimerSelectorEnums {
  Timer0,
  Timer1,
  Timer2,
  NUM_TIMERSELECTOR,
};

/// <summary>
/// TimerIdle is 0 and so is the default. The states run Idle, TriggerWait, Active, Completed,
/// valued 0 to 3 in that order.
/// </summary>
public enum TimerStatusEnums {
  TimerIdle,
  TimerTriggerWait,
  TimerActive,
  TimerCompleted,
  NUM_TIMERSTATUS,
};

/// <summary>
/// Same names and values as SequencerTriggerActivationEnums: RisingEdge is 0 through LevelLow at 4,
/// and NUM_TIMERTRIGGERACTIVATION is 5.
/// </summary>
public enum TimerTriggerActivationEnums {
  RisingEdge,
  FallingEdge,
  AnyEdge,
  LevelHigh,
  LevelLow,
  NUM_TIMERTRIGGERACTIVATION,
};

}
