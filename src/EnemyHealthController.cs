using UnityEngine;

/// <summary>
/// An enemy's health. SpiderController only names the type.
/// </summary>
public class EnemyHealthController : MonoBehaviour
{
}
