/*
 * Formats digits typed one at a time into the pattern "(123) 456-7890" by rebuilding the text
 * itself and moving the caret past each inserted parenthesis, space and hyphen, while any
 * non-digit yields '\0'. Each call appends at most one digit, and the current text length decides
 * which separators go with it.
 */
using System;

namespace TMPro
{  
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function
        override public char Validate(ref string text, ref int pos, char ch)
        {
            UnityEngine.Debug.Log("Trying to validate...");

            // Return invalid if the input character is outside of the presumed range
            if (ch < '0' || ch > '9') return '\0';
            // The length is read once, so appending inside the loop cannot lengthen the walk; only
            // the case whose index equals this original length appends anything.
            int length = text.Length;

            // i runs up to length inclusive so the case for the next free slot is reached; pos is
            // overwritten on every pass, so the last case visited sets the caret, or 14 once the
            // text holds 13 or more characters.
            for (int i = 0; i <= length; i++)
            {
                switch (i)
                {
                    // Prepend area code with parenthesis
                    case 0: 
                        // Empty text with digit '5' becomes "(5" with the caret at 2.
                        if (i == length) 
                            text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:
                        if (i == length) 
                            text += ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == length) 
                            text += ch;
                        pos = 3;
                        break;

                    // Insert closing parenthesis after 3 numbers
                    case 3: 
                        // Text "(12" plus '3' becomes "(123) " and the caret jumps past the space
                        // to 6.
                        if (i == length) 
                            text += ch + ") ";
                        pos = 6;
                        break;
                    case 4:
                        // Cases 4, 5 and 9 handle text that stops just before a separator: "(123"
                        // plus '4' gives "(123) 4" with the caret at 7.
                        if (i == length) 
                            text += ") " + ch;
                        pos = 7;
                        break;
                    case 5:
                        if (i == length) 
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == length) 
                            text += ch;
                        pos = 7;
                        break;

                    // Insert hyphen after 3 numbers
                    case 7:
                        if (i == length) 
                            text += ch;
                        pos = 8;
                        break;
                    case 8:
                        // Text "(123) 45" plus '6' gives "(123) 456-", ten characters, with the
                        // caret at 10.
                        if (i == length) 
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == length) 
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == length) 
                            text += ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == length) 
                            text += ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == length) 
                            text += ch;
                        pos = 13;
                        break;
                    case 13: 
                        // Thirteen characters plus the last digit give the full fourteen-character
                        // number; longer text gets no append and the caret stays at 14.
                        if (i == length) 
                            text += ch;
                        pos = 14;
                        break;
                }
            }
            
            // Every digit is returned unchanged, even when the text was already full and nothing
            // was appended.
            return ch;
        }
    }
}
