using UnityEngine;

/// <summary>
/// Animator parameter hashes, computed once.
/// </summary>
public static class AnimatorStrings {

    public static readonly int hash_t_ANIMATE = Animator.StringToHash("t_ANIMATE");
    public static readonly int hash_b_Pump = Animator.StringToHash("b_Pump");
    public static readonly int hash_t_CANCEL = Animator.StringToHash("t_CANCEL");
}
