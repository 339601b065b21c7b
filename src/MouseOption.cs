/*
 * Static mouse sensitivity pairs for the X and Y axes, stored as Vector2.
 */
using UnityEngine;

public class MouseOption
{
    public static Vector2 SensitiveX = new Vector2(1f, 9f);

    public static Vector2 SensitiveY = new Vector2(1f, 5f);
}
