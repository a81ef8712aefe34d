// Stand-in for the Unity engine: types that only the Lua bindings name. They have Unity's base
// types and no members (enums have their first values).
namespace UnityEngine
{
    public class TrackedReference
    {
    }

    public sealed class Light : Behaviour
    {
    }

    public sealed class Rigidbody : Component
    {
    }

    public sealed class AudioSource : Behaviour
    {
    }

    public class Physics
    {
    }

    public class Collider : Component
    {
    }

    public sealed class BoxCollider : Collider
    {
    }

    public sealed class MeshCollider : Collider
    {
    }

    public sealed class SphereCollider : Collider
    {
    }

    public sealed class CapsuleCollider : Collider
    {
    }

    public sealed class CharacterController : Collider
    {
    }

    public sealed class TrailRenderer : Renderer
    {
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class WWWForm
    {
    }

    public sealed class WWW
    {
    }

    public sealed class Animator : Behaviour
    {
    }

    public sealed class Animation : Behaviour
    {
    }

    public sealed class AnimationClip : Object
    {
    }

    public sealed class AnimationState : TrackedReference
    {
    }

    public sealed class QualitySettings : Object
    {
    }

    public sealed class RenderSettings : Object
    {
    }

    public class RenderTexture : Texture
    {
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }

    public enum AnimationBlendMode
    {
        Blend = 0,
        Additive = 1
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum BlendWeights
    {
        OneBone = 1,
        TwoBones = 2,
        FourBones = 4
    }
}
