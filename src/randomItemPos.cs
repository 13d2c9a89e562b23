/*
 * Picks one spot at random when the scene starts and enables the matching itemPos object, so the
 * item can appear in a different place each run. With count 0 all fourteen spots are in play;
 * otherwise only the first count spots. Objects that are not picked are left untouched.
 */
using UnityEngine;

public class randomItemPos : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this, so a value set in the inspector is not kept.
    /// </summary>
    public int rng;
    public GameObject itemPos1;
    public GameObject itemPos2;
    public GameObject itemPos3;
    public GameObject itemPos4;
    public GameObject itemPos5;
    public GameObject itemPos6;
    public GameObject itemPos7;
    public GameObject itemPos8;
    public GameObject itemPos9;
    public GameObject itemPos10;
    public GameObject itemPos11;
    public GameObject itemPos12;
    public GameObject itemPos13;
    public GameObject itemPos14;
    public int count;
    
    private void Start()
    {
        if(count == 0)
        {
            // With integers, Range(1, 15) returns 1 to 14.
            rng = Random.Range(1, 15);
        }
        else
        {
            // The upper bound is exclusive, so count 5 picks 1 to 5; count 1 always gives 1.
            rng = Random.Range(1, count + 1);
        }
        // Values above 15 can occur only when count is 16 or more; they match no branch and enable
        // nothing.
        if (rng == 1)
        {
            itemPos1.SetActive(true);
        }
        if (rng == 2)
        {
            itemPos2.SetActive(true);
        }
        if (rng == 3)
        {
            itemPos3.SetActive(true);
        }
        if (rng == 4)
        {
            itemPos4.SetActive(true);
        }
        if (rng == 5)
        {
            itemPos5.SetActive(true);
        }
        if (rng == 6)
        {
            itemPos6.SetActive(true);
        }
        if (rng == 7)
        {
            itemPos7.SetActive(true);
        }
        if (rng == 8)
        {
            itemPos8.SetActive(true);
        }
        if (rng == 9)
        {
            itemPos9.SetActive(true);
        }
        if (rng == 10)
        {
            itemPos10.SetActive(true);
        }
        if (rng == 11)
        {
            itemPos11.SetActive(true);
        }
        if (rng == 12)
        {
            itemPos12.SetActive(true);
        }
        if (rng == 13)
        {
            itemPos13.SetActive(true);
        }
        if (rng == 14)
        {
            itemPos14.SetActive(true);
        }
        // Range's exclusive upper bound keeps rng below 15 for count 0, so this branch only runs
        // when count is 15 or more.
        if (rng == 15)
        {
            itemPos14.SetActive(true);
        }
    }

    private void Update()
    {
        
    }
}
