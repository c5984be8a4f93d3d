/*
 * Loads sprite atlas descriptions from XML text assets in Resources and serves them by file and
 * sprite name. Get finds or creates the single instance and then runs Init, which rebuilds the
 * outer dictionary and calls LoadSprites for each fixed atlas path. LoadSprites turns each
 * SubTexture entry into a CSprite and stores the results per resource path. GetSprite checks both
 * levels, and on any miss it logs an error and returns null.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;

public class CSpriteManager : MonoBehaviour
{
	/// <summary>
	/// The outer key is the resource path passed to LoadSprites, and the inner key is the
	/// SubTexture name attribute.
	/// </summary>
	private Dictionary<string,Dictionary<string,CSprite>> dictionaryOfSprites;
	
	private static CSpriteManager instance = null;
	
	/// <summary>
	/// Init runs only while the cached instance is null, so the atlases are parsed on the first
	/// call and reused afterwards.
	/// </summary>
	public static CSpriteManager Get()
	{
		if(instance == null)
		{
			instance = FindObjectOfType(typeof(CSpriteManager)) as CSpriteManager;
			if(instance == null)
			{
				instance = new CSpriteManager();
			}
			instance.Init();
		}
		return instance;
	}
	
	public Dictionary<string,Dictionary<string,CSprite>> GetDictionaryOfSprites()
	{
		return dictionaryOfSprites;
	}
	public Dictionary<string,CSprite> GetSpritesDictionary(string fileName)
	{
		// Indexes directly, so a file name that was never loaded throws KeyNotFoundException
		// instead of returning null as GetSprite does.
		return dictionaryOfSprites[fileName];
	}
	
	void Init()
	{	
		// LoadSprites uses Dictionary.Add, so each path below must be distinct or loading throws
		// ArgumentException.
		dictionaryOfSprites = new Dictionary<string, Dictionary<string, CSprite>>();
		
		LoadSprites("design1_elements");
		LoadSprites("design1_walls");
		
		LoadSprites("episode2_elements");
		LoadSprites("episode2_walls");
		
		LoadSprites("episode0_elements");
		LoadSprites("episode0_walls");
		LoadSprites("episode0_curtains");
		
		LoadSprites("episode1_walls");
		LoadSprites("episode1_elements");
		
		LoadSprites("episode1_mats");
		LoadSprites("episode1_door");
		
		LoadSprites("map_elements");
		
		LoadSprites("hero_idle");
		LoadSprites("hero_action");
		LoadSprites("hero_action_in");
		
		LoadSprites("drinks");
		LoadSprites("fruits");
		LoadSprites("hearts");
		LoadSprites("beaver_face");
		LoadSprites("BentoElements");
		LoadSprites("cookies");
		LoadSprites("fishes");
		LoadSprites("flowers");
		LoadSprites("icecream");
		LoadSprites("coin_big");
		LoadSprites("coin_small");
		LoadSprites("origami_pelmen");
		LoadSprites("dots");
		
		LoadSprites("pan");
		LoadSprites("shashlik");
		LoadSprites("tea");
		LoadSprites("tea_water");
	}
	void Update () 
	{
	}
	
	public CSprite GetSprite(string fileName, string texName)
	{
		
		if(!dictionaryOfSprites.ContainsKey(fileName))
		{
			Debug.LogError("CSpriteManager::GetSprite("+fileName+","+texName+") error - file "+fileName+" not foud");
			return null;
		}
		Dictionary<string, CSprite> spriteDict = dictionaryOfSprites[fileName];
		if(spriteDict == null)
		{
			Debug.LogError("CSpriteManager::GetSprite("+fileName+","+texName+") error - dictionary for "+fileName+" not foud");
			return null;
		}
		if(!spriteDict.ContainsKey(texName))
		{
			Debug.LogError("CSpriteManager::GetSprite("+fileName+","+texName+") error - sprite for "+texName+" not foud");
			return null;
		}
		CSprite sprite = spriteDict[texName];
		if(sprite == null)
		{
			Debug.LogError("CSpriteManager::GetSprite("+fileName+","+texName+") error - sprite for "+texName+" not foud");
			return null;
		}
		return sprite;
	}
	
	public void LoadSprites(string path)
	{
		// The path is a Resources path without extension, and the asset's text must be the XML
		// atlas description.
		TextAsset textAsset = (TextAsset)Resources.Load (path, typeof (TextAsset));
		
		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(new StringReader(textAsset.text)); // load the file.
		
		// Top-level siblings are walked because the first child may be an XML declaration or
		// another node that comes before the sprites element.
		XmlNode rootNode = xmlDoc.FirstChild;
		
		Dictionary<string, CSprite> resultOfParsingDict = new Dictionary<string, CSprite>();
		while(rootNode != null)
		{
			if(rootNode.Name == "sprites")
			{
				XmlNode spriteNode = rootNode.FirstChild;
				while(spriteNode != null)
				{
					if(spriteNode.Name == "SubTexture")
					{
						// The name, x, y, width, height, tw and th attributes are required; a
						// missing one yields a null attribute, and reading its Value throws.
						string texName = spriteNode.Attributes["name"].Value;
						float x = float.Parse(spriteNode.Attributes["x"].Value);
						float y = float.Parse(spriteNode.Attributes["y"].Value);
						float height = float.Parse(spriteNode.Attributes["height"].Value);
						float width = float.Parse(spriteNode.Attributes["width"].Value);
						
						float textureWidth = float.Parse(spriteNode.Attributes["tw"].Value);
						float textureHeight = float.Parse(spriteNode.Attributes["th"].Value);
						
						Rect coords = new Rect(x,y,width,height);
						
						Vector2 tiling = Vector2.zero;
						Vector2 offset = Vector2.zero;
						
						UVCutter.ConvertRectToUV(coords,new Vector2(textureWidth,textureHeight), ref tiling, ref offset);
						
						CSprite sprite;
						// A present sw attribute marks a trimmed frame, which then also needs sh,
						// scx, scy, scw and sch.
						if(spriteNode.Attributes["sw"] != null)
						{
							float sourceWidth = float.Parse(spriteNode.Attributes["sw"].Value);
							float sourceHeight = float.Parse(spriteNode.Attributes["sh"].Value);
							
							float sourceColorX = float.Parse(spriteNode.Attributes["scx"].Value);
							float sourceColorY = float.Parse(spriteNode.Attributes["scy"].Value);
						
							float sourceColorWidth = float.Parse(spriteNode.Attributes["scw"].Value);
							float sourceColorHeight = float.Parse(spriteNode.Attributes["sch"].Value);
							
							sprite = new CSprite(tiling, offset, width, height, 
							                     new Vector2(sourceWidth,sourceHeight),
							                     new Vector2(sourceColorX,sourceColorY),
							                     new Vector2(sourceColorWidth,sourceColorHeight));
						}else
						{
							sprite = new CSprite(tiling, offset, width, height);
						}

						// Example: a 64x32 frame at (0,0) in a 256x128 atlas gives uvFrom (0,0.25)
						// and uvTo (0.25,0), which the flip below turns into (0,0.75) and
						// (0.25,1).
						sprite.uvFrom = new Vector2(x/textureWidth, (y+height)/textureHeight);
						sprite.uvTo = new Vector2((x+width)/textureWidth, (y)/textureHeight);
						
						// Pixel y counts down from the atlas top while texture V counts up, so
						// both V values are mirrored.
						sprite.uvFrom.y = 1f - sprite.uvFrom.y;
						sprite.uvTo.y = 1f - sprite.uvTo.y;
						
						// Add throws on a duplicate sprite name within one file.
						resultOfParsingDict.Add(texName, sprite);
					}
					spriteNode = spriteNode.NextSibling;
				}
			}
			rootNode = rootNode.NextSibling;
		}
		// Guards calls made before Init has created the outer dictionary.
		if(dictionaryOfSprites == null)
			dictionaryOfSprites =  new Dictionary<string, Dictionary<string, CSprite>>();
		dictionaryOfSprites.Add(path, resultOfParsingDict);
	}
}
