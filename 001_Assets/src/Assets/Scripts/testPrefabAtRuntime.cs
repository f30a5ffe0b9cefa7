/*
 * Spawns a 5 by 7 grid of copies of cube in Start, then assigns one of the first two materialList
 * entries to every copy each frame. The shared counter ctr decides which material each copy gets.
 */
using UnityEngine;
[System.Serializable]
public class testPrefabAtRuntime : MonoBehaviour
{
    public GameObject cube;
    public Material[] materialList;
    private UnityScript.Lang.Array cubeList = new UnityScript.Lang.Array();
    private int ctr = 0;
    public virtual void  SetTexture ( GameObject obj , int iIndex  ){
        obj.renderer.material = materialList[iIndex];
    }
    public virtual void  Start (){
        // Row becomes z and column becomes x, all at height 1, giving 35 copies.
        for(int row = 0, rowMax = 5; row < rowMax; row++) {
            for(int column = 0, columnMax = 7; column < columnMax; column++) {
                GameObject newCube = (GameObject) Instantiate(cube, new Vector3 (column,1,row), Quaternion.identity);
                cubeList.Push(newCube);
            }
        }
    }
    public virtual void  Update (){
        ctr++;
        foreach (GameObject cubeObject in cubeList) {
            // ctr rises once per frame and once per cube, 36 times a frame in all, so each cube
            // gets the same parity every frame: on frame 1 cube 0 reads 1, cube 1 reads 2, and so
            // on.
            int materialIndex = ctr % 2;
            ctr++;
            SetTexture (cubeObject, materialIndex);
        }
    }
}
