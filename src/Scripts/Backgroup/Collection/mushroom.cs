/*
 * A collectible that spawns its mushP effect at z -2 and removes itself when hit or killed.
 * Killing it also throws a 500-point combo and adds 500 to the score.
 */
using UnityEngine;

public class mushroom : Deathable, Collisionable {
    public GameObject mushP;
    private playAudio playAudio;
    ScoreBiaoXian sco;
    int point;

    void Start()
    {
        playAudio = transform.GetComponent<playAudio>();
        sco = ScoreBiaoXian.GetScoreBiaoXian();
        point = 500;

    }
    /// <summary>
    /// Collision path: plays sound C1 and returns 3, the same value Steped returns.
    /// </summary>
    public int Impact()
    {
        playAudio.PlayC1();

        Vector3 v = new Vector3(transform.position.x, transform.position.y, -2);
        Instantiate(mushP, v, mushP.transform.rotation);
        Destroy(transform.gameObject);
        return 3;
    }


    public int Steped()
    {
        return 3;
    }
    public override void Death()
    {
        Vector3 v = new Vector3(transform.position.x, transform.position.y, -2);
        Instantiate(mushP, v, mushP.transform.rotation);
        
        Destroy(gameObject);
        // Destroy is deferred to the end of the frame, so transform.position can still be read
        // here.
        GarenCombo.ThrowCombo(transform.position, point);
        sco.addScoreOnly(point);
    }
}
