using UnityEngine;

/// <summary>
/// Holds the level-completed effect that SelectionScene shows and hides.
/// </summary>
public class ParticleManager : Singleton<ParticleManager>
{
    public GameObject LevelCompleted;
}
