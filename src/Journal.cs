using UnityEngine;

//custom structure to hold the data for the journal
//called 'journal' and has two inner variables title and text, which are strings
public struct Journal
{
    /// <summary>
    /// Both fields are null in a default-constructed value.
    /// </summary>
    public string title;
    public string text;
};
