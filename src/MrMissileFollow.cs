using UnityEngine;
using System.Collections;

//missile camera follows missile
public partial class MrMissileFollow : MonoBehaviour
{
    public IEnumerator Start()
    {
        while (!target)
        {
            yield return null;
        }
        if (target)
        {
            localPos = target.InverseTransformPoint(myT.position);
        }
    }
}
