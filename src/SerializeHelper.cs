/*
 * Packs card-game data into Hashtables keyed by CodeCMD and CodePropPlayers values cast to byte,
 * and reads it back. Writer and reader must use the same enum values and the same boxed types.
 * Start round-trips a sample deck as a self-check.
 */
using UnityEngine;
using System.Collections;

public class SerializeHelper : MonoBehaviour {
	
	/// <summary>
	/// Values follow declaration order: rev is 0, m01 to m32 are 1 to 32, g01 to g32 are 33 to 64,
	/// r01 to r32 are 65 to 96, gm01 to gm07 are 97 to 103, gg 104 to 110, and gr 111 to 117.
	/// </summary>
	public enum Card_ID
	{
	      rev,
	      m01 ,m02 ,m03 ,m04 ,m05 ,m06 ,m07 ,m08 ,m09 ,m10 ,m11 ,m12 ,m13 ,m14 ,m15 ,m16 ,m17 ,m18 ,m19 ,m20 ,m21 ,m22 ,m23 ,m24 ,m25 ,m26 ,m27 ,m28 ,m29 ,m30 ,m31 ,m32 ,
	      g01 ,g02 ,g03 ,g04 ,g05 ,g06 ,g07 ,g08 ,g09 ,g10 ,g11 ,g12 ,g13 ,g14 ,g15 ,g16 ,g17 ,g18 ,g19 ,g20 ,g21 ,g22 ,g23 ,g24 ,g25 ,g26 ,g27 ,g28 ,g29 ,g30 ,g31 ,g32 ,
	      r01 ,r02 ,r03 ,r04 ,r05 ,r06 ,r07 ,r08 ,r09 ,r10 ,r11 ,r12 ,r13 ,r14 ,r15 ,r16 ,r17 ,r18 ,r19 ,r20 ,r21 ,r22 ,r23 ,r24 ,r25 ,r26 ,r27 ,r28 ,r29 ,r30 ,r31 ,r32 ,
		  gm01 ,gm02 ,gm03 ,gm04 ,gm05 ,gm06 ,gm07 ,
		  gg01 ,gg02 ,gg03 ,gg04 ,gg05 ,gg06 ,gg07 ,
		  gr01 ,gr02 ,gr03 ,gr04 ,gr05 ,gr06 ,gr07 
	};
	
	// Use this for initialization
	void Start () {
		int[] cardIds = new int[] {46, 34, 2, 113, 55, 59};
		
		// Player 22 and the six ids go in, and DeserializeNewCardDeck writes them back through the
		// refs, so the print shows cardDeck[2], which is 2.
		Hashtable h = SerializeNewCardDeck(22, cardIds);
		int playerID = 0;
		int[] cardDeck = new int[]{};

		DeserializeNewCardDeck(h,ref playerID,ref cardDeck);
		
		print(cardDeck[2]);
		
	}
	
	
	
	
	
	/// <summary>
	/// Each argument is stored under its own CodeCMD key, boxed as int or bool, and must be unboxed
	/// with the same type.
	/// </summary>
	public static Hashtable SerializeCMDPlayingCard(int playerIndex,bool removeCard,int indexInDeck,int cardOld, int cardNew) {
		Hashtable hs = new Hashtable();
		hs[(byte)CodeCMD.PlayerIndex] = playerIndex;
		hs[(byte)CodeCMD.RemoveCard] = removeCard;
		hs[(byte)CodeCMD.indexInDeckCard] = indexInDeck;
		hs[(byte)CodeCMD.oldCardInDeck] = cardOld;
		hs[(byte)CodeCMD.newCardInDeck] = cardNew;
		return hs;
	}
  	
	
	
	public Hashtable SerializeNewCardDeck(int playerID, int[] arrCardDeck) {

		Hashtable hbpl = new Hashtable();
		hbpl[(byte)CodePropPlayers.PlayerID] = playerID;
		// The array reference itself is stored, so later changes to arrCardDeck show through the
		// table.
		hbpl[(byte)CodePropPlayers.CardDeck] = arrCardDeck ;
		
		return hbpl;
		
	}
	
	public void DeserializeNewCardDeck(Hashtable h, ref int p, ref int[] a) {
	
		// A missing key yields null and the int unbox throws; a value of another type throws
		// InvalidCastException.
		p = (int)h[(byte)CodePropPlayers.PlayerID];
		a = (int[])h[(byte)CodePropPlayers.CardDeck];
		
		
	}
	
	public void ReplaceCardWithIndex() {
		
	}
	

	
	public void SerializeRemoveCardIndex() {
		
	}
	
	
	
	
	
	public void aaa() {
		Hashtable Abilities = new Hashtable();
		
		Abilities.Add(400,"Blaze");
		
		Abilities.Add(500,"Fiery");
		
		Abilities.Add(600,"Fire");
		
		Abilities.Add(800,"Immolate");
	}
	 
	
}
