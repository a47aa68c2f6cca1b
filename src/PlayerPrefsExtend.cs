using UnityEngine;
using System.Text;
using System;
 
/// <summary>
/// Stores arrays in PlayerPrefs as one string per key. Values are joined by '|', or by a chosen
/// separator for strings, and the getters split the stored string back apart.
/// </summary>
public static class PlayerPrefsExtend{
 
//Vector3 methods to keep people from having to make their own
public static bool SetVector3(string key , Vector3 vector)
{
        // This always writes exactly three entries, so GetVector3 can read x, y and z back in that
        // order.
        return SetFloatArray(key, new float[3] { vector.x, vector.y, vector.z });
}
public static Vector3 GetVector3(string key)
     {
       float[] temp = GetFloatArray(key);
       // A missing key gives an empty array, so any key with fewer than three values reads as
       // Vector3.zero instead of indexing past the end.
       if (temp.Length<3)
         {
           return Vector3.zero;
         }
       return new Vector3(temp[0],temp[1],temp[2]);
     }
 
//bool methods
         public static bool SetBoolArray(string key , params bool[] boolArray){
 
                        // An empty array writes nothing, so any value already stored under the key
                        // stays as it was.
                        if(boolArray.Length==0){ return false; }    //empty array
                        StringBuilder boolstring = new StringBuilder();
                // A separator goes after every element but the last, so three values give
                // "True|False|True": two separators, three parts on split.
                for(int i=0;i<boolArray.Length-1;i++){
                        boolstring.Append(boolArray[i]).Append("|"); }
                boolstring.Append (boolArray[boolArray.Length-1]);
         // Any exception from PlayerPrefs becomes a false return instead of propagating to the
         // caller.
         try{  PlayerPrefs.SetString(key, boolstring.ToString());}catch(Exception)
                                                { return false; }
                        return true;
         }
 
public static bool[] GetBoolArray(string key)
        {
        if(PlayerPrefs.HasKey(key))
                {
                // Convert.ToBoolean throws on any part that is not boolean text, so a key written
                // by the int or float setter cannot be read here.
                string[] sDataList =PlayerPrefs.GetString(key).Split('|');
                        bool[] boolResult = new bool[sDataList.Length];
                        for(int i =0; i<sDataList.Length; i++)
			{ boolResult[i]=Convert.ToBoolean(sDataList[i]); }
                        return boolResult;
                }
        // A missing key gives an empty array, never null.
        return new bool[0];
        }
public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
        {
        // When the key exists, the stored length wins and defaultSize is ignored.
        if(PlayerPrefs.HasKey(key))
                {return GetBoolArray(key); }
        else{
                // A negative defaultSize throws when the array is allocated; zero gives an empty
                // array.
                bool[] boolResult=new bool[defaultSize];
                for(int i=0;i<defaultSize;i++){boolResult[i]=defaultValue;}
                return boolResult;
                }
        }
 
//int methods
         /// <summary>Sets an array of int values.</summary>
         /// <returns>True if data was set, false if an exception occurred.</returns>
         /// <param name="key">Key.</param>
         /// <param name="intArray">Int array.</param>
         public static bool SetIntArray(string key , params int[] intArray){

                        if(intArray.Length==0){ return false; }    //empty array

                        StringBuilder intstring = new StringBuilder();
                for(int i=0;i<intArray.Length-1;i++){
                        intstring.Append(intArray[i]).Append("|"); }
                intstring.Append (intArray[intArray.Length-1]);
         try{  PlayerPrefs.SetString(key, intstring.ToString());}catch(Exception)
                                                { return false; }
                        return true;
         }
         /// <summary>Gets an array of int values.</summary>
         /// <returns>An array of int values from preferences, or an empty array if the key doesn't exist.</returns>
         /// <param name="key">Key.</param>

public static int[] GetIntArray(string key)
        {
        if(PlayerPrefs.HasKey(key))
                {
                // Convert.ToInt32 throws on any part that is not an integer, including an empty
                // part.
                string[] sDataList =PlayerPrefs.GetString(key).Split('|');
                        int[] intResult = new int[sDataList.Length];
                        for(int i =0; i<sDataList.Length; i++)
			{ intResult[i]=Convert.ToInt32(sDataList[i]); }
                        return intResult;
                }
        return new int[0];
        }
         /// <summary>Gets an array of int values.</summary>
         /// <returns>An array of int values from preferences, or a generated array with a size and default value specified.</returns>
         /// <param name="key">Key.</param>
         /// <param name="defaultValue">Default int value for generated array.</param>
         /// <param name="defaultSize">Size of the array if it doesn't exist.</param>

public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
        {
        if(PlayerPrefs.HasKey(key))
                {return GetIntArray(key); }
        else{
                int[] intResult=new int[defaultSize];
                for(int i=0;i<defaultSize;i++){intResult[i]=defaultValue;}
                return intResult;
                }
        }
 
//float methods
         /// <summary>Sets an array of float values.</summary>
         /// <returns>True if data was set, false if an exception occurred.</returns>
         /// <param name="key">Key.</param>
         /// <param name="floatArray">Float array.</param>
         public static bool SetFloatArray(string key , params float[] floatArray){
 
                        if(floatArray.Length==0){ return false; }    //empty array
 
                        StringBuilder floatstring = new StringBuilder();
                for(int i=0;i<floatArray.Length-1;i++){
                        // Floats are formatted with the current culture, and GetFloatArray parses
                        // with the current culture too, so writes and reads must happen under the
                        // same culture.
                        floatstring.Append(floatArray[i]).Append("|"); }
                floatstring.Append (floatArray[floatArray.Length-1]);
         try{  PlayerPrefs.SetString(key, floatstring.ToString());}catch(Exception)
                                                { return false; }
                        return true;
         }
 
         /// <summary>Gets an array of float values.</summary>
         /// <returns>An array of float values from preferences, or an empty array if the key doesn't exist.</returns>
         /// <param name="key">Key.</param>

public static float[] GetFloatArray(string key)
        {
        if(PlayerPrefs.HasKey(key))
                {
                // A culture that formats 1.5 as "1,5" still splits correctly, because the
                // separator is '|' and not ','.
                string[] sDataList =PlayerPrefs.GetString(key).Split('|');
                        float[] floatResult = new float[sDataList.Length];
                        for(int i =0; i<sDataList.Length; i++)
			{ floatResult[i]=Convert.ToSingle(sDataList[i]); }
                        return floatResult;
                }
        return new float[0];
        }
 
         /// <summary>Gets an array of float values.</summary>
         /// <returns>An array of float values from preferences, or a generated array with a size and default value specified.</returns>
         /// <param name="key">Key.</param>
         /// <param name="defaultValue">Default float value for generated array.</param>
         /// <param name="defaultSize">Size of the array if it doesn't exist.</param>
public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
        {
        if(PlayerPrefs.HasKey(key))
                {return GetFloatArray(key); }
        else{
                float[] floatResult=new float[defaultSize];
                for(int i=0;i<defaultSize;i++){floatResult[i]=defaultValue;}
                return floatResult;
                }
        }

//String methods
 public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
            // A value containing the separator comes back as extra entries: ["a|b"] saved with '|'
            // reads back as ["a", "b"].
            if(stringArray.Length==0) {return false; }
    
            // string.Join writes null elements as empty strings, so they read back as "".
            try{PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray)); }
            catch(Exception){
            return false;}
            
            return true;
    }
    /// <summary>
    /// Sets an array of strings into a single string, joins values using the newline character "n" as a separator.
    /// </summary>
    /// <returns>True if saving data was successful, false otherwise.</returns>
    /// <param name="key">String identifier to save the array to.</param>
    /// <param name="stringArray">String array to be saved.</param>
    public static bool SetStringArray(string key, params string[] stringArray){
        //Return false if array was unsuccessfully saved
        if(SetStringArray(key, '\n', stringArray) == false){
            // This overload always joins with '\n', and the separator-less getters read it back
            // with the same character.
            return false;
        }
        
        //Array was successfully set
        return true;
    }
    
    /// <summary>
    /// Gets the stored string array with the string identifier key, splits values using the character specified.
    /// </summary>
    /// <returns>String array saved in player prefs. Returns an empty array if the string identifier key is not found.</returns>
    /// <param name="key">String identifier of the array saved.</param>
    /// <param name="separator">Character to be used to separate each value.</param>
    public static string[] GetStringArray(string key, char separator){
        
        //Check if preferences file is saved.
        if(PlayerPrefs.HasKey(key)){
            //Value present, return saved values after splitting using the separator character
            return PlayerPrefs.GetString(key).Split(separator);
        }
         
        //No string var saved with given key, returns an empty array.
        return new string[0];
    }
    
    /// <summary>
    /// Gets the stored string array with the string identifier key, splits values using the newline character "n".
    /// </summary>
    /// <returns>String array saved in player prefs. Returns an empty array if the string identifier key is not found.</returns>
    /// <param name="key">String identifier of the array saved.</param>
    public static string[] GetStringArray(string key){
        
            // Arrays saved with another separator must be read with the overload that takes that
            // separator.
            return GetStringArray(key, '\n');

    }
 
         /// <summary>Gets an array of string values.</summary>
         /// <returns>An array of string values from preferences, or a generated array with a size and default value specified.</returns>
         /// <param name="key">Key.</param>
         /// <param name="separator">Character used to splite strings.</param>
         /// <param name="defaultValue">Default string value for generated array.</param>
         /// <param name="defaultSize">Size of the array if it doesn't exist.</param>
        public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
        {
        //Check if preferences file is saved.
            if(PlayerPrefs.HasKey(key)){
            //Value present, return saved values after splitting using the separator character
            return PlayerPrefs.GetString(key).Split(separator);
        }
        
        //No data saved, return new array with default values.
                string[] floatResult=new string[defaultSize];
                // Defaults are used only when the key is missing; a stored value is returned at
                // its own length.
                for(int i=0;i<defaultSize;i++){floatResult[i]=defaultValue;}
                return floatResult;
        }
         /// <summary>Gets an array of string values.</summary>
         /// <returns>An array of string values from preferences, or a generated array with a size and default value specified.</returns>
         /// <param name="key">Key.</param>
         /// <param name="defaultValue">Default string value for generated array.</param>
         /// <param name="defaultSize">Size of the array if it doesn't exist.</param>
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // '\n' matches the separator used by the one-argument SetStringArray.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
