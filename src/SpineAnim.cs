/*
 * Lets other code drive the SkeletonAnimation on this GameObject: skin, slot visibility, flip,
 * tint, opacity, speed and animations on track 0.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class SpineAnim : MonoBehaviour {

    protected SkeletonAnimation anim;

    void Awake() {
        anim = GetComponent<SkeletonAnimation>();
    }

    public void SetSkin(string name) {
        anim.skeleton.SetSkin(name);
    }

    /// <summary>
    /// Finds the first slot with this name and shows the attachment that has the same name as the
    /// slot, or clears it; an unknown name changes nothing.
    /// </summary>
    public void SetSlot(string name, bool bShow)
    {
        ExposedList<Slot> slots = anim.Skeleton.Slots;

        for (int i = 0; i < slots.Count; i++)
        {
            Slot slot = slots.Items[i];
            if (slot.data.name.Equals(name))
            {
                slot.SetToSetupPose();
                slot.Attachment = bShow ? anim.Skeleton.GetAttachment(i, name) : null;
                break;
            }
        }
    }

    public void SetFlipX(bool bFlipX)
    {
        anim.skeleton.FlipX = bFlipX;
    }

    public void SetColor(float r, float g, float b)
    {
        anim.skeleton.R = r;
        anim.skeleton.G = g;
        anim.skeleton.B = b;
    }   

    public void SetOpacity(float opacity) 
    {        
        anim.skeleton.A = opacity;
    }

    public void SetAnimSpeed(float speed) {
        anim.timeScale = speed;
    }

    public float SetAnim(string name, bool loop) {
        anim.AnimationState.SetAnimation(0, name, loop);
        // Returns the animation's length in seconds, not scaled by timeScale.
        return anim.AnimationState.GetCurrent(0).Animation.duration;
    }

    public void AddAnim(string name, bool loop) {
        TrackEntry current = anim.AnimationState.GetCurrent(0);
        // The delay is the current animation's duration, or 0 when nothing plays on track 0.
        anim.AnimationState.AddAnimation(0, name, loop, current == null ? 0 : current.Animation.duration);
    }
}
