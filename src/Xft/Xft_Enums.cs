/*
 * Enumerations and one frame struct for the Xft effect tool. They name affector kinds, emitter
 * shapes and emission modes, direction and collision kinds, render, sprite and UV modes, color and
 * wrap behaviour, and the kinds of timed events an effect can fire. All enums use implicit values
 * counted from 0 in declaration order, so inserting or reordering members changes the numbers of
 * every later member.
 */
using UnityEngine;
/// <summary>
//  《特效编辑器》 工具 相关命名空间
/// </summary>
namespace Xft
{
    /// <summary>
    /// Fourteen affector kinds, numbered 0 to 13 in declaration order.
    /// </summary>
    public enum AFFECTORTYPE
    {
        RotateAffector,
        UVAffector,
        UVRotAffector,
        ScaleAffector,
        ColorAffector,
        GravityAffector,
        BombAffector,
        AirFieldAffector,
        JetAffector,
        VortexAffector,
        TurbulenceAffector,
        DragAffector,
        SineAffector,
        UVScaleAffector,
    }
    public enum BOMBDECAYTYPE
    {
        None, Linear, Exponential
    }
    public enum BOMBTYPE
    {
        Planar, Spherical, Cylindrical
    }
    public enum COLLITION_TYPE
    {
        Sphere, CollisionLayer, Plane
    }
    public enum COLOR_CHANGE_TYPE
    {
        Constant,
        Gradient
    }
    public enum COLOR_GRADUAL_TYPE
    {
        CLAMP,
        LOOP,
        REVERSE,
        CURVE,
    }
    public enum DIRECTION_TYPE
    {
        Planar, Cone, Sphere, Cylindrical, Spline
    }
    public enum EEmitSplinePos
    {
        StartPoint,
        Random,
        Uniformly,
    }
    public enum EEmitWay
    {
        ByRate,
        ByDistance,
        ByCurve
    }
    public enum EMITTYPE
    {
        POINT,
        BOX,
        SPHERE,
        CIRCLE,
        LINE,
        Mesh,
        Spline,
    }
    /// <summary>
    /// Rectangle of a frame in 16-bit unsigned units, so each of X, Y, Width and Height is limited
    /// to 0..65535.
    /// </summary>
    public struct EanFrame
    {
        public ushort X;
        public ushort Y;
        public ushort Width;
        public ushort Height;
    }
    public enum GAFTTYPE
    {
        Planar, Spherical
    }
    public enum MAGTYPE
    {
        /// <summary>
        /// Curve_OBSOLETE keeps its slot so that Curve01 stays at value 2.
        /// </summary>
        Fixed, Curve_OBSOLETE, Curve01
    }
    public enum MESHEMIT_TYPE
    {
        ByVertex,
        ByTriangle
    }
    public enum ORIPOINT
    {
        CENTER,
        LEFT_UP,
        LEFT_BOTTOM,
        RIGHT_BOTTOM,
        RIGHT_UP,
        BOTTOM_CENTER,
        TOP_CENTER,
        LEFT_CENTER,
        RIGHT_CENTER
    }
    public enum RENDER_TYPE
    {
        Sprite,
        RibbonTrail,
        Cone,
        CustomMesh,
        Rope,
        SphericalBillboard,
        SplineTrail
    }
    public enum RSTYPE
    {
        NONE, SIMPLE, CURVE, CURVE01, RANDOM
    }
    public enum STYPE
    {
        BILLBOARD, BILLBOARD_SELF, XY, BILLBOARD_Y,
    }
    public enum UVTYPE
    {
        None,
        TextureSheetAnimation,
        UVScroll,
        UVScale,
    }
    public enum UV_STRETCH
    {
        Vertical,
        Horizontal
    }
    /// <summary>
    /// Shares CLAMP, LOOP and REVERSE with COLOR_GRADUAL_TYPE at the same values 0, 1 and 2.
    /// </summary>
    public enum WRAP_TYPE
    {
        CLAMP,
        LOOP,
        REVERSE,
    }
    public enum XCameraShakeType
    {
        Spring,
        Curve,
    }
    /// <summary>
    /// Numbers differ from XftEventType after Light: TimeScale is 4 here and 7 there, so casting
    /// between the two enums does not match members by name.
    /// </summary>
    public enum XEventType
    {
        CameraShake,
        Sound,
        Light,
        CameraEffect,
        TimeScale,
    }
    public enum XftEventType
    {
        CameraShake,
        Sound,
        Light,
        CameraRadialBlur,
        CameraGlow,
        CameraRadialBlurMask,
        CameraColorInverse,
        TimeScale,
    }
}
