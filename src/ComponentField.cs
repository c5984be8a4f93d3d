/*
 * Field tile that loads its texture by the Fields_ID name and returns the loaded Texture2D.
 */
using UnityEngine;

public class ComponentField : MonoBehaviour {
    
    public GameConfig.Fields_ID ID;
    public AssignTexture FieldTexture;

   

 

    public Texture2D SetField(GameConfig.Fields_ID id)
    {
        
        return FieldTexture.LoadingTextureResources(id.ToString());
    }
}
