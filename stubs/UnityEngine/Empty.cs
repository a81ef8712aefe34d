// Stand-in for the Unity engine: types that only the Lua bindings name. They have Unity's base
// types and no members; the enums have no values.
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
    }

    /// <summary>
    /// These enums declare no values here, unlike Unity, where each names its options, so only the
    /// default value 0 can be had.
    /// </summary>
    public enum CameraClearFlags
    {
    }

    public enum LightType
    {
    }

    public enum Space
    {
    }

    public enum AnimationBlendMode
    {
    }

    public enum QueueMode
    {
    }

    public enum PlayMode
    {
    }

    public enum WrapMode
    {
    }

    public enum BlendWeights
    {
    }
}
