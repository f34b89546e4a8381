/*
 * Gives background quads named BgObj or ColorBG a random look. When scroll is set, it scrolls
 * their texture horizontally, using speed as the running offset.
 */
using UnityEngine;

public class BgCubes : MonoBehaviour {

    public float speed;
    public Texture[] BgsObj;

    public Color[] startCol;

    public Texture[] ColorBgs;

    public bool scroll;

    private float texOffset = 1f ;

    void Start ()
    {

        if (gameObject.name == "BgObj")
        {
            GetComponent<MeshRenderer>().material.color = startCol[UnityEngine.Random.Range(0, startCol.Length)];
        }
        else if (gameObject.name == "ColorBG")
        {
            // Values 0 to 4 are possible, so three spawns in five use the first texture and the
            // rest pick at random among the others.
            int randBg = UnityEngine.Random.Range(0, 5);

            if (randBg == 0 || randBg == 1 || randBg == 2)
            {
                GetComponent<MeshRenderer>().material.mainTexture = ColorBgs[0];
            }
            else
            {
                GetComponent<MeshRenderer>().material.mainTexture = ColorBgs[UnityEngine.Random.Range(1, ColorBgs.Length)];
            }

            if (GetComponent<MeshRenderer>().material.mainTexture == ColorBgs[2])
            {
                GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(8, 6);
            }



        }
    }
	
	void Update ()
    {
        if(scroll)
        {
            if (gameObject.name == "BgObj")
            {
                // The offset grows by 1/8 per second. Each time it passes the threshold (0.65,
                // then 1.65 and so on) the texture is swapped and the threshold moves on by one
                // full repeat.
                speed = speed + Time.deltaTime / 8f;

                GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(speed, 0);

                if ((texOffset - 0.35f) < GetComponent<MeshRenderer>().material.mainTextureOffset.x)
                {
                    UpdateTex();
                    texOffset = texOffset + 1f ;
                }


            }
            else
            {
                // Scrolls the other way, slightly slower, with no texture swaps.
                speed -= Time.deltaTime / 8.5f;
                GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(speed, 0);
            }

        }

    }

    void UpdateTex()
    {
        GetComponent<MeshRenderer>().material.mainTexture = BgsObj[UnityEngine.Random.Range(0, BgsObj.Length)];
    }

}
