/// <summary>
/// A card's id, unit type, god flag and meat, gold and rune costs, all set by the constructor; the
/// god flag defaults to false.
/// </summary>
public class Card
{	
	public GameConfig.Card_ID id;	
	public GameConfig.Units_Type UnitType;
	public bool IsGodCard;		
	public int CostMeat;
	public int CostGold; 
	public int CostRunes;	
	
	public Card(GameConfig.Card_ID id, GameConfig.Units_Type type, int costMeat, int costGold, int costRunes, bool isGodCard = false)
	{
		this.id 		= id;					
		this.UnitType   = type;
		this.IsGodCard  = isGodCard;				
		this.CostMeat 	= costMeat;
		this.CostGold 	= costGold;
		this.CostRunes	= costRunes;
	}
}
