// Stand-in for the Unity engine's Lua bindings: the wraps LuaBinder registers for engine types
// (and for LuaInterface.Debugger and System.DateTime). Each registers its type with its base
// type and no members.
using LuaInterface;

static class EmptyWrap
{
    public static void Register(LuaState L, System.Type type)
    {
        // Registers the class with no functions, fields or properties, so Lua sees only the type
        // and its base. The generated tolua wraps register each member.
        L.BeginClass(type, type.BaseType);
        L.EndClass();
    }
}

public class LuaInterface_DebuggerWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(LuaInterface.Debugger)); } }
public class System_DateTimeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(System.DateTime)); } }
/// <summary>
/// An enum here gets BeginClass with System.Enum as its base. tolua's generated enum wraps use
/// BeginEnum and register each value.
/// </summary>
public class UnityEngine_AnimationBlendModeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AnimationBlendMode)); } }
public class UnityEngine_AnimationClipWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AnimationClip)); } }
public class UnityEngine_AnimationStateWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AnimationState)); } }
public class UnityEngine_AnimationWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Animation)); } }
public class UnityEngine_AnimatorWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Animator)); } }
public class UnityEngine_ApplicationWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Application)); } }
public class UnityEngine_AssetBundleWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AssetBundle)); } }
public class UnityEngine_AsyncOperationWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AsyncOperation)); } }
public class UnityEngine_AudioClipWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AudioClip)); } }
public class UnityEngine_AudioSourceWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.AudioSource)); } }
public class UnityEngine_BehaviourWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Behaviour)); } }
public class UnityEngine_BlendWeightsWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.BlendWeights)); } }
public class UnityEngine_BoxColliderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.BoxCollider)); } }
public class UnityEngine_CameraClearFlagsWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.CameraClearFlags)); } }
public class UnityEngine_CameraWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Camera)); } }
public class UnityEngine_CanvasWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Canvas)); } }
public class UnityEngine_CapsuleColliderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.CapsuleCollider)); } }
public class UnityEngine_CharacterControllerWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.CharacterController)); } }
public class UnityEngine_CircleCollider2DWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.CircleCollider2D)); } }
public class UnityEngine_Collider2DWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Collider2D)); } }
public class UnityEngine_ColliderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Collider)); } }
public class UnityEngine_ComponentWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Component)); } }
public class UnityEngine_EventSystems_AbstractEventDataWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.EventSystems.AbstractEventData)); } }
public class UnityEngine_EventSystems_BaseEventDataWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.EventSystems.BaseEventData)); } }
public class UnityEngine_EventSystems_PointerEventDataWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.EventSystems.PointerEventData)); } }
public class UnityEngine_EventSystems_UIBehaviourWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.EventSystems.UIBehaviour)); } }
public class UnityEngine_GameObjectWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.GameObject)); } }
public class UnityEngine_InputWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Input)); } }
public class UnityEngine_KeyCodeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.KeyCode)); } }
public class UnityEngine_LightTypeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.LightType)); } }
public class UnityEngine_LightWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Light)); } }
public class UnityEngine_MaterialWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Material)); } }
public class UnityEngine_MeshColliderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.MeshCollider)); } }
public class UnityEngine_MeshRendererWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.MeshRenderer)); } }
public class UnityEngine_MonoBehaviourWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.MonoBehaviour)); } }
public class UnityEngine_ParticleSystemRendererWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.ParticleSystemRenderer)); } }
public class UnityEngine_ParticleSystemWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.ParticleSystem)); } }
public class UnityEngine_PhysicsWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Physics)); } }
public class UnityEngine_PlayModeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.PlayMode)); } }
public class UnityEngine_PlayerPrefsWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.PlayerPrefs)); } }
public class UnityEngine_QualitySettingsWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.QualitySettings)); } }
public class UnityEngine_QueueModeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.QueueMode)); } }
public class UnityEngine_RectTransformWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.RectTransform)); } }
public class UnityEngine_RenderSettingsWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.RenderSettings)); } }
public class UnityEngine_RenderTextureWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.RenderTexture)); } }
public class UnityEngine_RendererWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Renderer)); } }
public class UnityEngine_ResourcesWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Resources)); } }
public class UnityEngine_RigidbodyWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Rigidbody)); } }
public class UnityEngine_SceneManagement_SceneManagerWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.SceneManagement.SceneManager)); } }
public class UnityEngine_SceneManagement_SceneWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.SceneManagement.Scene)); } }
public class UnityEngine_ScreenWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Screen)); } }
public class UnityEngine_ShaderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Shader)); } }
public class UnityEngine_SkinnedMeshRendererWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.SkinnedMeshRenderer)); } }
public class UnityEngine_SleepTimeoutWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.SleepTimeout)); } }
public class UnityEngine_SpaceWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Space)); } }
public class UnityEngine_SphereColliderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.SphereCollider)); } }
public class UnityEngine_SpriteRendererWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.SpriteRenderer)); } }
public class UnityEngine_SpriteWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Sprite)); } }
public class UnityEngine_TextAssetWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.TextAsset)); } }
public class UnityEngine_TextMeshWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.TextMesh)); } }
public class UnityEngine_Texture2DWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Texture2D)); } }
public class UnityEngine_TextureWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Texture)); } }
public class UnityEngine_TimeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Time)); } }
public class UnityEngine_TrackedReferenceWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.TrackedReference)); } }
public class UnityEngine_TrailRendererWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.TrailRenderer)); } }
public class UnityEngine_TransformWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.Transform)); } }
public class UnityEngine_UI_BaseMeshEffectWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.BaseMeshEffect)); } }
public class UnityEngine_UI_ButtonWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Button)); } }
public class UnityEngine_UI_GraphicWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Graphic)); } }
public class UnityEngine_UI_ImageWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Image)); } }
public class UnityEngine_UI_InputFieldWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.InputField)); } }
public class UnityEngine_UI_MaskWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Mask)); } }
public class UnityEngine_UI_MaskableGraphicWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.MaskableGraphic)); } }
public class UnityEngine_UI_OutlineWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Outline)); } }
public class UnityEngine_UI_SelectableWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Selectable)); } }
public class UnityEngine_UI_ShadowWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Shadow)); } }
public class UnityEngine_UI_SliderWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Slider)); } }
public class UnityEngine_UI_TextWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Text)); } }
public class UnityEngine_UI_ToggleWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.UI.Toggle)); } }
public class UnityEngine_WWWFormWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.WWWForm)); } }
public class UnityEngine_WWWWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.WWW)); } }
public class UnityEngine_WrapModeWrap { public static void Register(LuaState L) { EmptyWrap.Register(L, typeof(UnityEngine.WrapMode)); } }
