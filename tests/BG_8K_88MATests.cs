/*
 * Checks with xUnit that one POWER_ON or POWER_OFF push, or one value set on a preset or routing
 * analog input, makes the module send one expected command on TX_MATRIX. Each case initialises the
 * module, collects what string output 0 sends into a list, fires one input and compares the whole
 * list.
 */
using System.Collections.Generic;
using Crestron.SimplSharp;
using UserModule_BG_8K_88MA;
using Xunit;

// Drives the module as the control processor does: by the signal numbers of its inputs, hearing TX_MATRIX (string output 0).
public class BG_8K_88MATests
{
    readonly UserModuleClass_BG_8K_88MA module = new UserModuleClass_BG_8K_88MA("BG_8K_88MA", "1", CrestronStringEncoding.eEncodingUTF8);
    readonly List<string> sent = new List<string>();

    /// <summary>
    /// xUnit builds a new instance of the class for each test case, so every case starts with its
    /// own module and an empty sent list.
    /// </summary>
    public BG_8K_88MATests()
    {
        module.LogosSplusInitialize();
        // Subscribing after LogosSplusInitialize means that only output raised by the case's own
        // input reaches sent.
        module.m_StringOutputList[0].Sent += sent.Add;
    }

    [Theory]
    [InlineData(0u, "power 1!\r\n")]
    [InlineData(1u, "power 0!\r\n")]
    public void PowerPushSendsPowerCommand(uint input, string expected)
    {
        module.m_DigitalInputList[input].Push();
        // Comparing the whole list checks the text and also that exactly one string was sent.
        Assert.Equal(new[] { expected }, sent);
    }

    [Theory]
    [InlineData(1u, 3, "s save preset 3!\r\n")]
    [InlineData(2u, 3, "s recall preset 3!\r\n")]
    [InlineData(3u, 12, "s clear preset 12!\r\n")]
    public void PresetSendsPresetCommand(uint input, ushort preset, string expected)
    {
        module.m_AnalogInputList[input].Set(preset);
        Assert.Equal(new[] { expected }, sent);
    }

    [Theory]
    [InlineData(4u, 2, "s output 0 in source 2!\r\n")]  // ALL_OUTPUT
    [InlineData(5u, 5, "s output 1 in source 5!\r\n")]  // OUTPUT[1]
    [InlineData(8u, 0, "s output 4 in source 00!\r\n")] // OUTPUT[4], source 0
    [InlineData(12u, 9, "s output 8 in source 0!\r\n")] // OUTPUT[8], source 9
    public void RouteSendsOutputCommand(uint input, ushort source, string expected)
    {
        module.m_AnalogInputList[input].Set(source);
        Assert.Equal(new[] { expected }, sent);
    }
}
