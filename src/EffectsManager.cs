using UnityEngine;

/// <summary>
/// Plays the board's particle effects: a step effect on the square a chip has just left, in that
/// seat's colour, and a win effect where a chip finishes. Each effect removes itself after
/// effectLifeTime seconds.
/// </summary>
public class EffectsManager : MonoBehaviour
{
    public static EffectsManager instance;

    public GameObject playerStepEffectPrefab;       // Effect left on each square a chip steps from
    public GameObject playerWinEffectPrefab;        // Effect played where a chip reaches 57
    public float effectLifeTime = 0.5f;

    void Awake()
    {
        instance = this;
    }

    public void PlayPlayerStepEffect(Color playerColor, Vector3 position)
    {
        GameObject effect = Instantiate(playerStepEffectPrefab, position, Quaternion.identity);
        effect.GetComponent<SpriteRenderer>().color = playerColor;
        Destroy(effect, effectLifeTime);
    }

    public void PlayPlayerWinEffect(Vector3 position)
    {
        GameObject effect = Instantiate(playerWinEffectPrefab, position, Quaternion.identity);
        Destroy(effect, effectLifeTime);
    }
}
