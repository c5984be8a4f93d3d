/// <summary>
/// Per-player action counters. ValueZero clears all six. InitialSettings zeroes iDrover while any
/// play, god-play or remove count remains, and otherwise adds one to those three and to iDrover.
/// </summary>
public class QueueToRip
{  
	public int iPlayCardNoPay = 0;
	public int iPlayCardGodsNoPay = 0;
	public int iDrover 	  = 1;
  public int iPlayCard  = 1;
  public int iPlayCardGods 	  = 1;  
  public int iRemoveCard = 1;
	
  public QueueToRip()
  {  
  }	
	public void ValueZero()
	{		
		iDrover 	 			= 0;
    iPlayCard 			= 0;
    iPlayCardGods 	= 0;		
    iRemoveCard 		= 0;		
		iPlayCardNoPay 		= 0;
		iPlayCardGodsNoPay  = 0;
	}	
	public void InitialSettings()
	{
		if(iPlayCard > 0 || iPlayCardGods > 0 || iRemoveCard > 0) {			
			iDrover = 0;			
		}else{
			iDrover++;
	    iPlayCard++;
			iPlayCardGods++;			
			iRemoveCard++;						
		}				
	}	
}
