// Does the control processor's part: creates the module, initialises it, writes what it sends on TX_MATRIX
// to standard output, and sets its inputs from lines of standard input such as "STORE_PRESET 3" or "OUTPUT 4 6".
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;
using UserModule_BG_8K_88MA;

var module = new UserModuleClass_BG_8K_88MA("BG_8K_88MA", "1", CrestronStringEncoding.eEncodingUTF8);
module.LogosSplusInitialize();
module.m_StringOutputList[0].Sent += Console.Write;

// The module's inputs by name and signal number; "OUTPUT i" is the i-th element of its OUTPUT array.
var digital = new Dictionary<string, uint> { ["POWER_ON"] = 0, ["POWER_OFF"] = 1 };
var analog = new Dictionary<string, uint> { ["STORE_PRESET"] = 1, ["RECALL_PRESET"] = 2, ["CLEAR_PRESET"] = 3, ["ALL_OUTPUT"] = 4 };
// OUTPUT[i] is analog signal 4 + i, so OUTPUT 1 is 5 and OUTPUT 8 is 12.
for (uint i = 1; i <= 8; i++)
    analog["OUTPUT " + i] = 4 + i;

string line;
while ((line = Console.ReadLine()) != null)
{
    // Runs of spaces collapse to one, so "OUTPUT  4   6" still matches the key "OUTPUT 4".
    string text = string.Join(' ', line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    // The last space splits name from value, since analog names such as "OUTPUT 4" contain one; no
    // space gives -1 and fails the check below.
    int space = text.LastIndexOf(' ');
    if (digital.TryGetValue(text, out uint pushed))
        module.m_DigitalInputList[pushed].Push();
    else if (space > 0 && analog.TryGetValue(text[..space], out uint set) && ushort.TryParse(text[(space + 1)..], out ushort value))
        module.m_AnalogInputList[set].Set(value);
    else
        Console.Error.WriteLine("cannot read: " + line);
}
