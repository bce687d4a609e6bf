/*
 * Minimap that shows enemies around the player. Start derives a map-units-per-world-unit scale
 * from scene markers named "min" and "max" and the map's own corner markers. AddPlayer and
 * AddEnemy register what to track. Each physics step moves every enemy sprite to its offset from
 * the player, clamps it to a circle and turns the map with the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class Map : MonoBehaviour {

    public Transform minWorld;
    public Transform maxWorld;
    public Transform minMap;
    public Transform maxMap;

    public Transform mapArea;

    public Transform enemyIndicater;
    Transform player;
    Transform playerChild;

    /// <summary>
    /// Pairs a tracked world object with the sprite that stands for it on the map.
    /// </summary>
    class MapIndicator
    {
        public Transform target;
        public Transform sprite;
    }

    List<MapIndicator> indicators = new List<MapIndicator>();

    float mapUnitsPerWorldX;
    float mapUnitsPerWorldZ;

    [Range(1.0f, 50.0f)]
    public float zoom;


    public float radius = 40.0f;

	// Use this for initialization
	void Start () {
        minWorld = GameObject.Find("min").GetComponent<Transform>();
        maxWorld = GameObject.Find("max").GetComponent<Transform>();

        float wx = maxWorld.position.x - minWorld.position.x;
        float wz = maxWorld.position.z - minWorld.position.z;

        float wmx = maxMap.localPosition.x - minMap.localPosition.x;
        float wmy = maxMap.localPosition.y - minMap.localPosition.y;

        // For example, a map 200 units wide over a world 400 units wide gives 0.5 map units per
        // world unit. The world's z span maps to the map's y axis.
        mapUnitsPerWorldX = (wmx / wx) ;
        mapUnitsPerWorldZ = (wmy / wz) ;
        
	}

    void FixedUpdate()
    {
        for (int i = 0; i < indicators.Count; i++)
        {
            // Only one dead indicator is removed per step, because the loop stops after RemoveAt;
            // any others are removed in later steps.
            if (indicators[i].target == null)
            {
                Destroy(indicators[i].sprite.gameObject);
                indicators.RemoveAt(i);
                break;
            }

            if (player != null)
            {
                SetPosition(indicators[i]);
                SetRotation(indicators[i]);
            }
        }
        if (player != null)
          mapArea.transform.localEulerAngles = new Vector3(0, 0, playerChild.eulerAngles.y);
    }

    void SetPosition(MapIndicator ind)
    {
        float tpx = ind.target.transform.localPosition.x;
        float tpz = ind.target.transform.localPosition.z;
        float ppx = player.transform.position.x;
        float ppz = player.transform.position.z;
        float x = (tpx - ppx) * ( mapUnitsPerWorldX) ;
        float y = (tpz - ppz) * ( mapUnitsPerWorldZ) ;
        // With mapUnitsPerWorldX 0.5 and zoom 2, a target 10 world units east of the player sits
        // 10 map units right.
        Vector3 newLocation = new Vector3(x * zoom, y * zoom, 0);
        Vector3 outPos;

        outPos = GetBoundry(newLocation);

        ind.sprite.localPosition = new Vector3(outPos.x,outPos.y,0);
    }

    void SetRotation(MapIndicator ind)
    {
        ind.sprite.transform.localEulerAngles = new Vector3(0, 0, -ind.target.transform.eulerAngles.y);
    }

    public void AddEnemy(Transform t)
    {
        MapIndicator m = new MapIndicator();
        m.target = t;
        GameObject enemyInd = Instantiate(enemyIndicater.gameObject, new Vector3(0, 0, 0), transform.rotation) as GameObject;
        enemyInd.gameObject.SetActive(true);
        enemyInd.transform.parent = mapArea;
        enemyInd.transform.localScale = Vector3.one;
        m.sprite = enemyInd.transform;
        indicators.Add(m);
    }
    public void AddPlayer(Transform t)
    {
        player = t;
        playerChild = t.GetChild(0);
    }

    public void RemoveEnemy(Transform t)
    {
        for (int i = 0; i < indicators.Count; i++)
        {
            // Targets are matched by instance ID; a transform that is not in the list leaves the
            // indicators unchanged.
            if (indicators[i].target.GetInstanceID() == t.GetInstanceID())
            {
                Destroy(indicators[i].sprite.gameObject);
                indicators.RemoveAt(i);
                break;
            }
        }
    }

    public void ZoomIn()
    {
        // Together with ZoomOut, this keeps zoom within the 1 to 50 range of its Range attribute,
        // in steps of 1.
        if (zoom < 50.0f)
        {
            zoom++;
        }
    }
    public void ZoomOut()
    {
        if (zoom > 1.0f)
        {
            zoom--;
        }
    }

    Vector3 GetBoundry(Vector3 newLocation)
    {
        Vector3 centre = this.mapArea.transform.localPosition;
        float distance = Vector3.Distance(newLocation, centre);
        
        // Points beyond radius are pulled onto the circle along the same direction. With radius 40
        // and the centre at the origin, (60, 80) is 100 away and scales by 0.4 to (24, 32).
        if (distance > this.radius)
        {
            Vector3 fromOriginToObject = newLocation - centre;
            fromOriginToObject *= radius / distance;
            newLocation = centre + fromOriginToObject;
        }
        return newLocation;
    }
}
