/*
 * Each time the object is enabled, scatters random dust obstacles along local z from -1500 to
 * 2500. Each piece gets a random prefab, rotation, scale and x/y position and is parented to this
 * object.
 */
using UnityEngine;

public class spawnObstacles : MonoBehaviour {

    public GameObject[] obstaclesDust;
    public Transform dust_Spreader;

    float zOff;
    void OnEnable()
    {
        zOff = -1500;
        dust_Spreader.localPosition = new Vector3(Random.Range(160, 260), Random.Range(190, 390), zOff);
        SpreadDust();
    }
    void SpreadDust()
    {
        while(zOff <= 2500)
        {
            var dust = Instantiate(obstaclesDust[Random.Range(0, obstaclesDust.Length)], dust_Spreader.position, Quaternion.Euler(new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)))) as GameObject;
            dust.transform.SetParent(this.transform);
            dust.transform.localScale = new Vector3(Random.Range(2, 5), Random.Range(2, 5), Random.Range(2, 5));
            // Steps of 500 to 599 give seven to nine pieces per enable.
            zOff += Random.Range(500, 600);
            dust_Spreader.localPosition = new Vector3(Random.Range(160, 260), Random.Range(190, 390), zOff);
        }

    }
}
