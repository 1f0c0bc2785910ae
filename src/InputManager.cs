/*
 * Translates short control names such as LX, A or DPL into Unity Input axis and button names held
 * in static strings, so game code can ask for a control without knowing the pad. SetPad fills
 * those strings with a preset chosen by platform and then, if a joystick is reported, may
 * overwrite them with a preset picked from the first joystick's name. GetAxis, GetButton,
 * GetButtonDown and GetButtonUp read the strings on every call, so a preset must be set before
 * they are used. Presets share the same fields, and one that leaves a field unset keeps the
 * earlier value.
 */
using UnityEngine;

[System.Serializable]
public class InputManager : MonoBehaviour {
	
	public static System.String butX;
	public static System.String butY;
	public static System.String butA;
	public static System.String butB;
	public static System.String leftStickX;
	public static System.String leftStickY;
	public static System.String leftStickPush;
	public static System.String rightStickX;
	public static System.String rightStickY;
	public static System.String rightStickPush;
	public static System.String dPadX;
	public static System.String dPadY;
	public static System.String Dleft;
	public static System.String Dright;
	public static System.String Dup;
	public static System.String Ddown;
	public static System.String leftTop;
	public static System.String rightTop;
	public static System.String leftTrigger;
	public static System.String rightTrigger;
	public static System.String leftBottom;
	public static System.String rightBottom;
	
	public static System.String extraButt1;
	public static System.String extraButt2;
	
	/// <summary>
	/// When true, the D-pad is read as the two axes dPadX and dPadY instead of the four buttons
	/// Dleft to Ddown.
	/// </summary>
	public static System.Boolean analogDpad;
	/// <summary>
	/// When true, both bottom shoulder controls are read from the leftTrigger axis instead of
	/// leftBottom and rightBottom.
	/// </summary>
	public static System.Boolean analogTriggers;
	
	public static System.String gamePadName;
	
	/// <summary>
	/// Swaps which sign of dPadY counts as up in the analog D-pad checks.
	/// </summary>
	public static System.Boolean invertedYPad;
	
	public static System.Boolean SetPad () {
		
		// Cleared first so a preset that does not set it, such as SetMocaPad, leaves it empty.
		gamePadName = System.String.Empty;
		
		var pads = Input.GetJoystickNames();
				
		// The platform preset runs before the joystick check so a recognised joystick name
		// overrides it; on platforms not listed, such as Linux, nothing is set unless the name
		// matches.
		if(Application.platform == RuntimePlatform.OSXEditor) SetPS3Pad();
		if(Application.platform == RuntimePlatform.OSXPlayer) SetPS3Pad();
		if(Application.platform == RuntimePlatform.WindowsPlayer) SetXBoxPad();
		if(Application.platform == RuntimePlatform.Android) SetSamsungPAD();
		if(Application.platform == RuntimePlatform.IPhonePlayer) SetMocaPad();
	
		if(pads.Length > 0)
		{
			Debug.Log( "Connected Controller: "+pads[0] );
			// Only the first reported joystick is checked and Contains is case-sensitive; a name
			// matching none of these keeps the platform preset but still returns true.
			if(pads[0].Contains("PLAYSTATION"))
				SetPS3Pad();	
			if(pads[0].Contains("XBOX"))
				SetXBoxPad();	
			if(pads[0].Contains("Samsung"))
				SetSamsungPAD();
			return true;
		}
		else
		{
			Debug.Log("Controller not Connected");
			return false; 
		}
	}
	
	//axis
	//left Control:             LX LY
	//right Control 		    RX RY	
	//left and right Trigger 	LT RT
	public static System.Single GetAxis(System.String axisName, System.Int32 playerNumber) {	
		// Both Y axes are negated, so they report the opposite sign of the raw Input axis; unknown
		// names fall through to 0.
		if(axisName == "LX") return Input.GetAxis(leftStickX);
		if(axisName == "LY") return -Input.GetAxis(leftStickY);
		if(axisName == "RX") return Input.GetAxis(rightStickX);
		if(axisName == "RY") return -Input.GetAxis(rightStickY);
		// leftTrigger and rightTrigger are set only by SetXBoxPad, where both name the same axis,
		// so LT and RT return the same value.
		if(axisName == "LT") return Input.GetAxis(leftTrigger);
		if(axisName == "RT") return Input.GetAxis(rightTrigger);	
		return 0;
	}
	
	//up down left right
	//A X Y B
	//left and right top
	//left and right bottom			
	public static System.Boolean GetButton(System.String buttonName, System.Int32 playerNumber) {
		
		//dpad
		if(analogDpad)
		{
			// An axis past 0.5 in either direction counts as pressed; names that are not D-pad
			// names fall through to the checks below.
			var analogD = Input.GetAxis(dPadX);
			if(buttonName == "DPL") return analogD < -0.5f;
			if(buttonName == "DPR") return analogD > 0.5f;
			analogD = Input.GetAxis(dPadY);
			// Example: with invertedYPad true, as in SetXBoxPad, a dPadY reading of 1 makes DPU
			// true; with it false the same reading makes DPD true.
			if(invertedYPad){
				if(buttonName == "DPU") return analogD > 0.5f;
				if(buttonName == "DPD") return analogD < -0.5f;
			}else{
				if(buttonName == "DPU") return analogD < -0.5f;
				if(buttonName == "DPD") return analogD > 0.5f;
			}
		}
		else
		{
			if(buttonName == "DPL") return Input.GetButton(Dleft);
			if(buttonName == "DPR") return Input.GetButton(Dright);
			if(buttonName == "DPU") return Input.GetButton(Dup);
			if(buttonName == "DPD") return Input.GetButton(Ddown);
		}

		//main buttons
		if(buttonName == "A") return Input.GetButton(butA);
		if(buttonName == "X") return Input.GetButton(butX);
		if(buttonName == "Y") return Input.GetButton(butY);
		if(buttonName == "B") return Input.GetButton(butB);
		
		//bumper buttons
		if(buttonName == "SLT") return Input.GetButton(leftTop);
		if(buttonName == "SRT") return Input.GetButton(rightTop);		
		if(analogTriggers)
		{
			// Both bottom controls come from one axis: above 0.7 is the left one, below -0.7 the
			// right one, and between them neither.
			var analogT = Input.GetAxis(leftTrigger);
			if(buttonName == "SLB")  return analogT > 0.7f;
			if(buttonName == "SRB")  return analogT < -0.7f;					
		}
		else
		{
			if(buttonName == "SLB") return Input.GetButton(leftBottom);
			if(buttonName == "SRB") return Input.GetButton(rightBottom);
		}
		
		//others
		if(buttonName == "L3") return Input.GetButton(leftStickPush);
		if(buttonName == "R3") return Input.GetButton(rightStickPush);
		if(buttonName == "X1") return Input.GetButton(extraButt1);
		if(buttonName == "X2") return Input.GetButton(extraButt2);
		
		return false;
	}
	
	public static System.Boolean GetButtonDown(System.String buttonName, System.Int32 playerNumber) {
		//dpad
		if(analogDpad)
		{
			// The analog cases test the current axis value with the same thresholds as GetButton,
			// so they give its result rather than a one-frame press.
			var analogD = Input.GetAxis(dPadX);
			if(buttonName == "DPL") return analogD < -0.5f;
			if(buttonName == "DPR") return analogD > 0.5f;
			analogD = Input.GetAxis(dPadY);
			if(invertedYPad){
				if(buttonName == "DPU") return analogD > 0.5f;
				if(buttonName == "DPD") return analogD < -0.5f;
			}else{
				if(buttonName == "DPU") return analogD < -0.5f;
				if(buttonName == "DPD") return analogD > 0.5f;
			}
		}
		else
		{
			if(buttonName == "DPL") return Input.GetButtonDown(Dleft);
			if(buttonName == "DPR") return Input.GetButtonDown(Dright);
			if(buttonName == "DPU") return Input.GetButtonDown(Dup);
			if(buttonName == "DPD") return Input.GetButtonDown(Ddown);
		}
		
		//main buttons
		if(buttonName == "A") return Input.GetButtonDown(butA);
		if(buttonName == "X") return Input.GetButtonDown(butX);
		if(buttonName == "Y") return Input.GetButtonDown(butY);
		if(buttonName == "B") return Input.GetButtonDown(butB);
		
		//bumper buttons
		if(buttonName == "SLT") return Input.GetButtonDown(leftTop);
		if(buttonName == "SRT") return Input.GetButtonDown(rightTop);
		if(analogTriggers)
		{
			var analogT = Input.GetAxis(leftTrigger);
			if(buttonName == "SLB")  return analogT > 0.7f;
			if(buttonName == "SRB")  return analogT < -0.7f;
		}
		else
		{
			if(buttonName == "SLB") return Input.GetButtonDown(leftBottom);
			if(buttonName == "SRB") return Input.GetButtonDown(rightBottom);
		}
		
		//others
		if(buttonName == "L3") return Input.GetButtonDown(leftStickPush);
		if(buttonName == "R3") return Input.GetButtonDown(rightStickPush);
		if(buttonName == "X1") return Input.GetButtonDown(extraButt1);
		if(buttonName == "X2") return Input.GetButtonDown(extraButt2);
		return false;
	}
	
	public static System.Boolean GetButtonUp(System.String buttonName, System.Int32 playerNumber) {
		//dpad
		if(analogDpad)
		{
			var analogD = Input.GetAxis(dPadX);
			// Analog cases return the opposite of the GetButton test, so they are true on every
			// call where the control is not past its threshold; with dPadX at 0, DPL is true.
			if(buttonName == "DPL") return analogD > -0.5f;
			if(buttonName == "DPR") return analogD < 0.5f;
			analogD = Input.GetAxis(dPadY);
			if(invertedYPad){
				if(buttonName == "DPU") return analogD < 0.5f;
				if(buttonName == "DPD") return analogD > -0.5f;
			}else{
				if(buttonName == "DPU") return analogD > -0.5f;
				if(buttonName == "DPD") return analogD < 0.5f;
			}
		}
		else
		{
			if(buttonName == "DPL") return Input.GetButtonUp(Dleft);
			if(buttonName == "DPR") return Input.GetButtonUp(Dright);
			if(buttonName == "DPU") return Input.GetButtonUp(Dup);
			if(buttonName == "DPD") return Input.GetButtonUp(Ddown);
		}
		
		//main buttons
		if(buttonName == "A") return Input.GetButtonUp(butA);
		if(buttonName == "X") return Input.GetButtonUp(butX);
		if(buttonName == "Y") return Input.GetButtonUp(butY);
		if(buttonName == "B") return Input.GetButtonUp(butB);
		
		//bumper buttons
		if(buttonName == "SLT") return Input.GetButtonUp(leftTop);
		if(buttonName == "SRT") return Input.GetButtonUp(rightTop);
		if(analogTriggers)
		{
			var analogT = Input.GetAxis(leftTrigger);
			// Same reversal for the shared trigger axis: SLB is true while the axis is below 0.7.
			if(buttonName == "SLB")  return analogT < 0.7f;
			if(buttonName == "SRB")  return analogT > -0.7f;
		}
		else
		{
			if(buttonName == "SLB") return Input.GetButtonUp(leftBottom);
			if(buttonName == "SRB") return Input.GetButtonUp(rightBottom);
		}
		
		//others
		if(buttonName == "L3") return Input.GetButtonUp(leftStickPush);
		if(buttonName == "R3") return Input.GetButtonUp(rightStickPush);
		if(buttonName == "X1") return Input.GetButtonUp(extraButt1);
		if(buttonName == "X2") return Input.GetButtonUp(extraButt2);
		return false;
	}
	
	/// <summary>
	/// Sets gamePadName to "Amazon". Triggers are digital buttons 4 and 5, and the top bumpers are
	/// buttons 6 and 7.
	/// </summary>
	public static void SetSamsungPAD () {
		
		gamePadName = "Amazon";
		
		butX = "joystick button 2";
		butY = "joystick button 3";
		butA = "joystick button 0";
		butB = "joystick button 1";
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 8";
		
		rightStickX = "3rd axis";
		rightStickY = "4th axis";
		rightStickPush = "joystick button 9";
    
		analogDpad = true;
		invertedYPad = false;
		// The D-pad reads the 5th and 6th axes, with up on the negative side since invertedYPad is
		// false.
		dPadX = "5th axis";
		dPadY = "6th axis";
	
		leftTop = "joystick button 6";
		rightTop = "joystick button 7";
	
		// leftTrigger and rightTrigger are not set here, so LT and RT keep any earlier values.
		analogTriggers = false;
		
		leftBottom = "joystick button 4";
		rightBottom = "joystick button 5";
		
		extraButt1 = "joystick button 10";
		extraButt2 = "joystick button 11";
	}
	
	public static void SetPS3Pad () {
	
		gamePadName = "PlayStation";
		
		butX = "joystick button 15";
		butY = "joystick button 12";
		butA = "joystick button 14";
		butB = "joystick button 13";
	
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 1";

		rightStickX = "3rd axis";
		rightStickY = "4th axis";
		rightStickPush = "joystick button 2";
    
		// Digital D-pad on buttons 4 to 7, so its queries go through Input.GetButtonDown and
		// GetButtonUp.
		analogDpad = false;
		invertedYPad = false;
		Dleft = "joystick button 7";
		Dright = "joystick button 5";
		Dup = "joystick button 4";
		Ddown = "joystick button 6";
	
		leftTop = "joystick button 10";
		rightTop = "joystick button 11";
	
		analogTriggers = false;
		leftBottom = "joystick button 8";
		rightBottom = "joystick button 9";
		
		extraButt1 = "joystick button 0";
		extraButt2 = "joystick button 3";
	}
	

	public static void SetXBoxPad () {
		
		gamePadName = "XBox";
		
		butX = "joystick button 2";
		butY = "joystick button 3";
		butA = "joystick button 0";
		butB = "joystick button 1";
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 8";
		
		// These strings match the axis names set up in the Unity Input Manager.
		rightStickX = "4th axis";
		rightStickY = "5th axis";
		rightStickPush = "joystick button 9";
    
		analogDpad = true;
		// Up is the positive side of dPadY for this preset.
		invertedYPad = true;
		dPadX = "6th axis";
		dPadY = "7th axis";
	
		leftTop = "joystick button 4";
		rightTop = "joystick button 5";
	
		analogTriggers = true;
		// Both triggers name one axis; GetButton tells them apart by its sign, positive for SLB
		// and negative for SRB.
		leftTrigger = "3rd axis";
		rightTrigger = "3rd axis";
		
		extraButt1 = "joystick button 6";
		extraButt2 = "joystick button 7";
	}
	
	/// <summary>
	/// Same face, stick and D-pad buttons as SetPS3Pad, with top and bottom shoulder buttons
	/// swapped. It does not set gamePadName, invertedYPad, analogTriggers, the trigger axes or the
	/// extra buttons, so those keep their earlier values.
	/// </summary>
	public static void SetMocaPad () {
	
		butX = "joystick button 15";
		butY = "joystick button 12";
		butA = "joystick button 14";
		butB = "joystick button 13";
	
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 1";

		rightStickX = "3rd axis";
		rightStickY = "4th axis";
		rightStickPush = "joystick button 2";
    
		analogDpad = false;
		Dleft = "joystick button 7";
		Dright = "joystick button 5";
		Dup = "joystick button 4";
		Ddown = "joystick button 6";
	
		leftTop = "joystick button 8";
		rightTop = "joystick button 9";
	
		leftBottom = "joystick button 10";
		rightBottom = "joystick button 11";
	}
	
}
