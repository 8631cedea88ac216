/*
 * Swaps the scanner attachment meshes by tier and damage level. NewScanner, called from the shop,
 * stores the tier and shows that tier's undamaged mesh. Damaging, called by the probe on each hit,
 * picks the mesh for the same tier at the given damage level. Invisible hides the attachment at
 * game over.
 */
using UnityEngine;

public class Scanner_Script : MonoBehaviour
{
    /// <summary>
    /// Scanner tier last given to NewScanner; for tier 0, or any value outside 1 to 4, Damaging
    /// does nothing.
    /// </summary>
    private int type;
    public MeshFilter mf;
    public MeshFilter mf2_left;
    public MeshFilter mf2_right;
    /// <summary>
    /// Each array is indexed by damage level, with element 0 being the undamaged mesh.
    /// </summary>
    public Mesh[] scanner1;
    public Mesh[] scanner2;
    public Mesh[] scanner3;
    public Mesh[] scanner4;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //new scanner
    public void NewScanner(int amount)
    {
        type = amount;
        switch (amount)
        {
            case 0:
                {
                    mf.mesh = null;
                    break;
                }
            case 1:
                {
                    mf.mesh = scanner1[0];
                    break;
                }
            case 2:
                {
                    mf.mesh = scanner2[0];
                    break;
                }
            case 3:
                {
                    mf.mesh = scanner3[0];
                    // The side filters are turned off only here. The shop changes the tier by at
                    // most one per step, so coming down from tier 4 always passes through tier 3.
                    mf2_left.gameObject.SetActive(false);
                    mf2_right.gameObject.SetActive(false);
                    break;
                }
            case 4:
                {
                    // Tier 4 reuses the tier 3 main mesh and adds the two side meshes.
                    mf.mesh = scanner3[0];
                    mf2_left.gameObject.SetActive(true);
                    mf2_right.gameObject.SetActive(true);
                    mf2_left.mesh = scanner4[0];
                    mf2_right.mesh = scanner4[0];
                    break;
                }
        }

    }

    //call it on collison
    public void Damaging(int damageValue)
    {
        switch (type)
        {
            case 1:
                {
                    mf.mesh = scanner1[damageValue];
                    break;
                }
            case 2:
                {
                    mf.mesh = scanner2[damageValue];
                    break;
                }
            case 3:
                {
                    mf.mesh = scanner3[damageValue];
                    break;
                }
            case 4:
                {
                    mf.mesh = scanner3[damageValue];
                    mf2_left.mesh = scanner4[damageValue];
                    mf2_right.mesh = scanner4[damageValue];
                    break;
                }
        }

    }

    //call it on gameover
    public void Invisible()
    {
        // Deactivates only the main mesh object.
        mf.gameObject.SetActive(false);
    }
}
