// Stand-in for the Unity engine's Lua bindings: the wraps LuaBinder registers for engine types
// (and for LuaInterface.Debugger and System.DateTime). Each registers its type with its base
// type and no members.
using LuaInterface;

public class LuaInterface_DebuggerWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(LuaInterface.Debugger), typeof(System.Object));
        L.EndClass();
    }
}

public class System_DateTimeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(System.DateTime), typeof(System.ValueType));
        L.EndClass();
    }
}

public class UnityEngine_AnimationBlendModeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AnimationBlendMode), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_AnimationClipWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AnimationClip), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_AnimationStateWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AnimationState), typeof(UnityEngine.TrackedReference));
        L.EndClass();
    }
}

public class UnityEngine_AnimationWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Animation), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_AnimatorWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Animator), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_ApplicationWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Application), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_AssetBundleWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AssetBundle), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_AsyncOperationWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AsyncOperation), typeof(UnityEngine.YieldInstruction));
        L.EndClass();
    }
}

public class UnityEngine_AudioClipWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AudioClip), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_AudioSourceWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.AudioSource), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_BehaviourWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Behaviour), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_BlendWeightsWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.BlendWeights), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_BoxColliderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.BoxCollider), typeof(UnityEngine.Collider));
        L.EndClass();
    }
}

public class UnityEngine_CameraClearFlagsWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.CameraClearFlags), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_CameraWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Camera), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_CanvasWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Canvas), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_CapsuleColliderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.CapsuleCollider), typeof(UnityEngine.Collider));
        L.EndClass();
    }
}

public class UnityEngine_CharacterControllerWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.CharacterController), typeof(UnityEngine.Collider));
        L.EndClass();
    }
}

public class UnityEngine_CircleCollider2DWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.CircleCollider2D), typeof(UnityEngine.Collider2D));
        L.EndClass();
    }
}

public class UnityEngine_Collider2DWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Collider2D), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_ColliderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Collider), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_ComponentWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Component), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_EventSystems_AbstractEventDataWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.EventSystems.AbstractEventData), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_EventSystems_BaseEventDataWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.EventSystems.BaseEventData), typeof(UnityEngine.EventSystems.AbstractEventData));
        L.EndClass();
    }
}

public class UnityEngine_EventSystems_PointerEventDataWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.EventSystems.PointerEventData), typeof(UnityEngine.EventSystems.BaseEventData));
        L.EndClass();
    }
}

public class UnityEngine_EventSystems_UIBehaviourWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.EventSystems.UIBehaviour), typeof(UnityEngine.MonoBehaviour));
        L.EndClass();
    }
}

public class UnityEngine_GameObjectWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.GameObject), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_InputWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Input), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_KeyCodeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.KeyCode), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_LightTypeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.LightType), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_LightWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Light), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_MaterialWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Material), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_MeshColliderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.MeshCollider), typeof(UnityEngine.Collider));
        L.EndClass();
    }
}

public class UnityEngine_MeshRendererWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.MeshRenderer), typeof(UnityEngine.Renderer));
        L.EndClass();
    }
}

public class UnityEngine_MonoBehaviourWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.MonoBehaviour), typeof(UnityEngine.Behaviour));
        L.EndClass();
    }
}

public class UnityEngine_ParticleSystemRendererWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.ParticleSystemRenderer), typeof(UnityEngine.Renderer));
        L.EndClass();
    }
}

public class UnityEngine_ParticleSystemWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.ParticleSystem), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_PhysicsWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Physics), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_PlayModeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.PlayMode), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_PlayerPrefsWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.PlayerPrefs), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_QualitySettingsWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.QualitySettings), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_QueueModeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.QueueMode), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_RectTransformWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.RectTransform), typeof(UnityEngine.Transform));
        L.EndClass();
    }
}

public class UnityEngine_RenderSettingsWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.RenderSettings), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_RenderTextureWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.RenderTexture), typeof(UnityEngine.Texture));
        L.EndClass();
    }
}

public class UnityEngine_RendererWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Renderer), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_ResourcesWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Resources), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_RigidbodyWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Rigidbody), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_SceneManagement_SceneManagerWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.SceneManagement.SceneManager), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_SceneManagement_SceneWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.SceneManagement.Scene), typeof(System.ValueType));
        L.EndClass();
    }
}

public class UnityEngine_ScreenWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Screen), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_ShaderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Shader), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_SkinnedMeshRendererWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.SkinnedMeshRenderer), typeof(UnityEngine.Renderer));
        L.EndClass();
    }
}

public class UnityEngine_SleepTimeoutWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.SleepTimeout), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_SpaceWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Space), typeof(System.Enum));
        L.EndClass();
    }
}

public class UnityEngine_SphereColliderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.SphereCollider), typeof(UnityEngine.Collider));
        L.EndClass();
    }
}

public class UnityEngine_SpriteRendererWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.SpriteRenderer), typeof(UnityEngine.Renderer));
        L.EndClass();
    }
}

public class UnityEngine_SpriteWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Sprite), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_TextAssetWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.TextAsset), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_TextMeshWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.TextMesh), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_Texture2DWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Texture2D), typeof(UnityEngine.Texture));
        L.EndClass();
    }
}

public class UnityEngine_TextureWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Texture), typeof(UnityEngine.Object));
        L.EndClass();
    }
}

public class UnityEngine_TimeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Time), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_TrackedReferenceWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.TrackedReference), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_TrailRendererWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.TrailRenderer), typeof(UnityEngine.Renderer));
        L.EndClass();
    }
}

public class UnityEngine_TransformWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.Transform), typeof(UnityEngine.Component));
        L.EndClass();
    }
}

public class UnityEngine_UI_BaseMeshEffectWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.BaseMeshEffect), typeof(UnityEngine.EventSystems.UIBehaviour));
        L.EndClass();
    }
}

public class UnityEngine_UI_ButtonWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Button), typeof(UnityEngine.UI.Selectable));
        L.EndClass();
    }
}

public class UnityEngine_UI_GraphicWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Graphic), typeof(UnityEngine.EventSystems.UIBehaviour));
        L.EndClass();
    }
}

public class UnityEngine_UI_ImageWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.MaskableGraphic));
        L.EndClass();
    }
}

public class UnityEngine_UI_InputFieldWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.InputField), typeof(UnityEngine.UI.Selectable));
        L.EndClass();
    }
}

public class UnityEngine_UI_MaskWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Mask), typeof(UnityEngine.EventSystems.UIBehaviour));
        L.EndClass();
    }
}

public class UnityEngine_UI_MaskableGraphicWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.MaskableGraphic), typeof(UnityEngine.UI.Graphic));
        L.EndClass();
    }
}

public class UnityEngine_UI_OutlineWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Outline), typeof(UnityEngine.UI.Shadow));
        L.EndClass();
    }
}

public class UnityEngine_UI_SelectableWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Selectable), typeof(UnityEngine.EventSystems.UIBehaviour));
        L.EndClass();
    }
}

public class UnityEngine_UI_ShadowWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Shadow), typeof(UnityEngine.UI.BaseMeshEffect));
        L.EndClass();
    }
}

public class UnityEngine_UI_SliderWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Slider), typeof(UnityEngine.UI.Selectable));
        L.EndClass();
    }
}

public class UnityEngine_UI_TextWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Text), typeof(UnityEngine.UI.MaskableGraphic));
        L.EndClass();
    }
}

public class UnityEngine_UI_ToggleWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.UI.Toggle), typeof(UnityEngine.UI.Selectable));
        L.EndClass();
    }
}

public class UnityEngine_WWWFormWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.WWWForm), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_WWWWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.WWW), typeof(System.Object));
        L.EndClass();
    }
}

public class UnityEngine_WrapModeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(UnityEngine.WrapMode), typeof(System.Enum));
        L.EndClass();
    }
}
