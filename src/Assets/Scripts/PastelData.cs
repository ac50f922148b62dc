/*
 * ScriptableObject asset holding a list of integer layout records, each with a number, a code
 * string, and sizes, collider sizes, offsets and positions.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PastelData : ScriptableObject
{
    [System.Serializable]
    public class Contents
    {
        public int iNumber;
        public string sCode;
        public int iWidth;
        public int iHeight;
        public int iWidthCollider;
        public int iHeightCollider;
        public int iOffsetX;
        public int iOffsetY;
        public int iXPosition;
        public int iYPosition;
    }

    public List<Contents> Llist = new List<Contents>();
}
