/*
 * An ambient rustle. Every 6 to 19 seconds it plays one of four clips and jumps to one of four
 * points 5.8 units from its parent along ±x or ±z. It then rolls a new delay, clip and spot. The
 * integer Random.Range excludes its upper bound, so (6, 20) gives 6 to 19 and (1, 5) gives 1 to 4.
 */
using UnityEngine;

public class rustling : MonoBehaviour
{
    public int rngtime;
    public int rngpos;
    public int rngsound;
    public float timer;
    public AudioSource r1;
    public AudioSource r2;
    public AudioSource r3;
    public AudioSource r4;
    // Start is called before the first frame update
    void Start()
    {
        rngtime = Random.Range(6, 20);
        rngpos = Random.Range(1, 5);
        rngsound = Random.Range(1, 5);
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer += 1 * Time.deltaTime;

        if(timer >= rngtime)
        {
            timer = 0;

            // The clip and spot used here come from the previous roll; the roll below applies to
            // the next rustle.
            if (rngsound == 1)
            {
                r1.Play();
            }
            if (rngsound == 2)
            {
                r2.Play();
            }
            if (rngsound == 3)
            {
                r3.Play();
            }
            if (rngsound == 4)
            {
                r4.Play();
            }

            if(rngpos == 1)
            {
                gameObject.transform.localPosition = new Vector3(-5.8f, 0, 0);
            }
            if (rngpos == 2)
            {
                gameObject.transform.localPosition = new Vector3(5.8f, 0, 0);
            }
            if (rngpos == 3)
            {
                gameObject.transform.localPosition = new Vector3(0, 0, 5.8f);
            }
            if (rngpos == 4)
            {
                gameObject.transform.localPosition = new Vector3(0, 0, -5.8f);
            }

            rngtime = Random.Range(6, 20);
            rngpos = Random.Range(1, 5);
            rngsound = Random.Range(1, 5);
        }
    }
}
