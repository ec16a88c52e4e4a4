using UnityEngine;

public class ResetButtonBehavior : MonoBehaviour
{
    private GameObject gameControler;
    private GameControler gcScript;

    // Start is called before the first frame update
    void Start()
    {
        // The controller is looked up by its object name, so the scene object must be called
        // exactly "GameControler" or Find returns null and this line throws.
        gameControler = GameObject.Find("GameControler");
        gcScript = gameControler.GetComponent<GameControler>();
    }

    //if the reset button is pressed, the scene is reloaded
    private void OnMouseDown()
    {
        gcScript.ResetScene();
    }
}
