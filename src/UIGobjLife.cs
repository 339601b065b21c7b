/*
 * StartLifeTime starts a coroutine that waits lifeTime seconds and then destroys this GameObject.
 */
using UnityEngine;
using System.Collections;
using static Common;

public class UIGobjLife : MonoBehaviour
{
    public void StartLifeTime(float lifeTime)
    {
        StartCoroutine(CoLifeTime(lifeTime));
    }

    IEnumerator CoLifeTime(float lifeTime)
    {
        yield return new WaitForSeconds(lifeTime);

        GameObject.DestroyObject(gameObject);
    }
}
