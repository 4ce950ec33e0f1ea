/*
 * Makes one enemy chase and strike the hero until heroattack.enemykilled5 becomes true, then stops
 * its coroutines and disables itself. Each Update casts a one-unit ray from raycube to see whether
 * another enemy is in front, and measures the distance to the hero. Within 4 units with nothing in
 * front, it switches CharterScript off, faces the hero and walks toward it; under 0.9 units it
 * starts AttackOnHero once. AttackOnHero triggers herohit on a timer. herohit plays the hero's hit
 * reaction and sound and counts the strike on herohealth.lifecount, and lvlfailed opens the
 * failure dialog on mainCamera.
 */
using System.Collections;
using UnityEngine;
public class attacking5 : MonoBehaviour
{
    public GameObject hero;
    public GameObject mainCamera;
    Animation anim;
    /// <summary>
    /// Static, as are the other static fields below, so one value is shared by every attacking5
    /// instance, and Start on any of them resets it.
    /// </summary>
    static bool b_enemychecker = false;
    RaycastHit hit;
    RaycastHit lefthit;
    RaycastHit ritehit;
    RaycastHit backhit;
    Vector3 frontoffSets;
    Vector3 leftoffSets;
    Vector3 riteoffSets;
    Vector3 backoffSets;
    private Ray ray;

    public GameObject raycube;

    float speed = 2;
    /// <summary>
    /// Set when AttackOnHero starts, so the close-range branch does not start it again each frame;
    /// it is cleared in the walking band between 0.9 and 4 units.
    /// </summary>
    static bool b_attackChecker;
    static int lifeCount;
    static float distance = 0;
    static bool b_death = false;
    public AudioClip hitsound;
    // Use this for initialization
    void Start()
    {

        b_attackChecker = false;
        lifeCount = 0;
        b_enemychecker = false;
        b_death = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (heroattack.enemykilled5 == false)
        {

            Vector3 fwd = raycube.transform.TransformDirection(Vector3.forward);
            Debug.DrawRay(raycube.transform.position + frontoffSets, fwd, Color.red);
            // Cleared first, so it holds only in a frame where the one-unit ray from raycube
            // hits another enemy.
            b_enemychecker = false;
            if (Physics.Raycast(raycube.transform.position + frontoffSets, fwd, out hit, 1f))
            {
                if (hit.collider.tag == "Enemy")
                {
                    print("ok");
                    b_enemychecker = true;
                }
                else
                {
                    b_enemychecker = false;
                }
            }
            distance = Vector3.Distance(this.transform.position, hero.transform.position);
            // Example: at 3 units the enemy walks toward the hero at 2 units per second, at 0.85
            // it attacks, and at 5 units or with an enemy in front CharterScript resumes.
            if (distance <= 4 && b_enemychecker == false)
            {
                float step = speed * Time.deltaTime;
                GetComponent<CharterScript>().enabled = false;
                transform.LookAt(hero.transform.position);
                if (distance < 0.9)
                {
                    if (b_attackChecker == false)
                    {
                        b_attackChecker = true;
                        this.transform.GetComponent<Animation>().CrossFade("idle2");

                        StartCoroutine("AttackOnHero");

                    }
                }
                else
                {
                    b_attackChecker = false;
                    this.transform.GetComponent<Animation>().CrossFade("walk");
                    this.transform.position = Vector3.MoveTowards(transform.position, hero.transform.position, step);
                    StopCoroutine("AttackOnHero");
                    StopCoroutine("herohit");
                }
            }
            else
            {
                GetComponent<CharterScript>().enabled = true;
                this.transform.GetComponent<Animation>().CrossFade("walk");
                StopCoroutine("AttackOnHero");
                StopCoroutine("herohit");
            }
        }
        else
        {
            StopCoroutine("AttackOnHero");
            StopCoroutine("herohit");
            // The coroutines are stopped first because disabling a MonoBehaviour does not halt
            // coroutines it has started; disabling it only ends further Update calls.
            GetComponent<attacking5>().enabled = false;
        }

    }
    IEnumerator AttackOnHero()
    {
        // Nine rounds 4 seconds apart: the first hit lands 4.2 seconds after contact, counting
        // herohit's 0.2-second delay, and the last about 36.2 seconds after.
        for (int i = 0; i < 9; i++)
        {
            print("i" + i);
            yield return new WaitForSeconds(4);
            this.transform.GetComponent<Animation>().CrossFade("attack1");
            StartCoroutine("herohit");
        }
    }

    IEnumerator herohit()
    {

        yield return new WaitForSeconds(0.2f);
        anim = hero.GetComponent<Animation>();
        // The branches below test this class's own static lifeCount, not this shared counter.
        herohealth.lifecount++;
        if (lifeCount <= 4)
        {
            hero.transform.GetComponent<Animation>().CrossFade("hit");
            anim["hit"].speed = 0.2f;
            GetComponent<AudioSource>().clip = hitsound;
            GetComponent<AudioSource>().PlayOneShot(hitsound);
            yield return new WaitForSeconds(0.5f);
            hero.transform.GetComponent<Animation>().CrossFade("idle2");
        }
        if (lifeCount == 5)
        {
            hero.transform.GetComponent<Animation>().CrossFade("death");
            StartCoroutine("lvlfailed");
        }


    }
    IEnumerator lvlfailed()
    {
        yield return new WaitForSeconds(1.0f);
        mainCamera.GetComponent<GameDialogs>().Dia_Failed();
    }
}
