using UnityEngine;

/// <summary>
/// Player movement. prioritysolider sets gameover when a fuel bar runs empty.
/// </summary>
public class move : MonoBehaviour {
    public static bool gameover;
}
