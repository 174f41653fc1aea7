using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// Draws integers in the inclusive range [min, max]. getRandom never repeats a value until reset.
/// getSemi only avoids repeating the previous value.
/// </summary>
public class Randomizer
{
	
	int min;
	int max;
	private int _nrLeft;
	System.Random r = new System.Random();
	int _lastNumber=-999999;//used to avoid the use of the same number twice in a row with getSemi
	public ArrayList asked = new ArrayList();
	/////////////////////////////////////////////////
	/////////////////////PUBLIC//////////////////////
	/////////////////////////////////////////////////
	 public Randomizer(int _min, int _max){
		min = _min;
		max = _max;
		// Counts the values in the inclusive range; for example, 3..7 gives 5. Abs makes the count
		// the same whichever bound is larger.
		_nrLeft=Mathf.Abs(max-min)+1;
	}
	public Randomizer(NumberRange range){
		min = range.min;
		max = range.max;
		_nrLeft=Mathf.Abs(max-min)+1;
	}
	/// <summary>
	/// Gets the minimum value.
	/// </summary>
	/// <value>The minimum.</value>
	public int minimum{
		get{return min;}
	}
	/// <summary>
	/// Gets the maximum value.
	/// </summary>
	/// <value>The maximum.</value>
	public int maximum{
		get{return max;}
	}
	/// <summary>
	/// Gets the numbers left.
	/// </summary>
	/// <value>The nr left.</value>
	public int nrLeft{
		get{
			return _nrLeft;
		}
	}
	/// <summary>
	/// Gets the last number.
	/// </summary>
	/// <value>The last number.</value>
	public int lastNumber{
		get{return _lastNumber;}
	}
	/// <summary>
	/// Gets a random number between min and max, if called more times than the number of numbers between max and min, an exceptions raises
	/// </summary>
	/// <returns>The random.</returns>
	public int getRandom(){
		if(_nrLeft>0){
			int r=randomNr(min,max);
			r=checkIfRandom(r,asked);
			asked.Add(r);
			_lastNumber=r;
			_nrLeft--;
			return r;
		}else{
			throw new Exception("You have generated all numbers between min and max, call reset if you want to begin again.("+min+","+max+")");
		}
	}
	/// <summary>
	/// Gets a random number between min and max, if called more times than the number of numbers between max and min, an exceptions raises
	/// </summary>
	/// <returns>The random.</returns>
	public int getRandom(bool dontCheck){
		// With dontCheck true, no record or count is kept, values may repeat, and drawing still
		// works after the range is used up.
		if(_nrLeft>0|| dontCheck){
			int r=randomNr(min,max);
			if(!dontCheck){
				r=checkIfRandom(r,asked);
				asked.Add(r);
				_nrLeft--;
			}
			_lastNumber=r;
			return r;
		}else{
			throw new Exception("You have generated all numbers between min and max, call reset if you want to begin again.");
		}
	}
	/// <summary>
	/// Gets a random number between min and max, a random number different than the last called
	/// </summary>
	/// <returns>The semi.</returns>
	public int getSemi(){
		// Once a number has been returned, the range needs at least two values, or this loop
		// cannot exit.
		int r=randomNr(min,max);
		if(_lastNumber!=-999999){
			while(r==_lastNumber){
				r=randomNr(min,max);
			}
		}
		_lastNumber=r;
		return r;
	}
	/// <summary>
	/// Resets the randomizer
	/// </summary>
	public void reset(){
		asked = new ArrayList();
		_nrLeft=Mathf.Abs(max-min)+1;
	}
	
	
	
	
	
	
	
	
	
	
	/////////////////////////////////////////////////
	/////////////////////PROTECTED///////////////////
	/////////////////////////////////////////////////
	int checkIfRandom(int toCheck, ArrayList array){
		if(array.Count ==0)
			return toCheck;
		// Redraws until an unused value comes up. This ends only because callers first require
		// _nrLeft > 0, so at least one value is still free.
		while(array.LastIndexOf(toCheck) !=-1){
			toCheck=randomNr(min,max);
		}
		return toCheck;
	}
	/// <summary>
	/// Rounds scale * [0,1) + low to the nearest integer, so the two end values are about half as
	/// likely as the inner ones. With 0..2: 0 comes from [0,0.5), 1 from [0.5,1.5) and 2 from
	/// [1.5,2).
	/// </summary>
	protected int randomNr(int Lowerbound, int Upperbound){ 
		float number = 0;                                    
		float scale = Upperbound - Lowerbound;             
		number = scale * (float)r.NextDouble() + Lowerbound; 
		number = Mathf.Round(number);                   
		
		return (int) number;                       
	}
	/// <summary>
	/// Turns a float into an int with a fixed number of decimals by joining the digits, truncating
	/// any extras. Examples: 3.14159 with 2 gives 314; 2.5 with 3 gives 2500; -1.5 with 1 gives
	/// -15. A result beyond int range throws OverflowException.
	/// </summary>
	public static int normalizeFloat(float initialValue, int decimals){
		
		// Fixed-point with a dot whatever the locale, so the split finds the decimals.
		string[] parts=initialValue.ToString("0.#########",System.Globalization.CultureInfo.InvariantCulture).Split(new char[]{'.'});
		int initialZeroCount;
		try{
			initialZeroCount = parts[1].Length;
		}catch{
			initialZeroCount=1;
			parts=new string[2]{parts[0],"0"};
		}
		if(initialZeroCount == decimals)
			return int.Parse(parts[0]+parts[1]);
		else if(initialZeroCount < decimals){
			for(;initialZeroCount<decimals;initialZeroCount++){
				parts[1]+="0";
			}
			
			
		}else{
			initialZeroCount = decimals;
			parts[1]=parts[1].Substring(0,initialZeroCount);
		}
		
		
		return int.Parse(parts[0]+parts[1]);
	}
	
	
	
}
