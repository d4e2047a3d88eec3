/*
 * Tab button that switches the shop to the character view: it shows the Character panel, hides the
 * prop, rune and prop-header panels, and starts the Garen preview running.
 */
using UnityEngine;

public class CharacterButton : MonoBehaviour
{
    public AudioClip buttonClip;

    private GameObject prop;
    private GameObject rune;
    private GameObject topOfProp;
    private GameObject character;

    private Animator garen;

	// Use this for initialization
    void Start()
    {
        prop = transform.parent.parent.FindChild("PropPanel").gameObject;
        rune = transform.parent.parent.FindChild("Rune").gameObject;
        topOfProp = transform.parent.parent.FindChild("TopOfProp").gameObject;
        character = transform.parent.parent.FindChild("Character").gameObject;
        // Reaches the Animator on the first role item's Garen model, nested under the character
        // scroll grid; renaming any step along this path breaks Start.
        garen = character.transform.FindChild("CharacterScroll").FindChild("Grid").FindChild("roleItem1").FindChild("Garen").FindChild("Garen").GetComponent<Animator>();
    }

    void OnClick()
    {
        PlayUIAudio.PlayUISound(buttonClip);

        character.SetActive(true);
        topOfProp.SetActive(false);
        rune.SetActive(false);
        prop.SetActive(false);

        garen.SetBool("isStart", true);
        garen.Play("Run");
    }
}
