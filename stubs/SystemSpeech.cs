// Stand-in for System.Speech (Mono lacks it; the registry's package is Windows-only).
// SpeechSynthesizer hands the text to espeak-ng and does nothing where that is missing.
namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer
    {
        public void SpeakAsync(string textToSpeak)
        {
            try
            {
                Diagnostics.Process.Start(new Diagnostics.ProcessStartInfo("espeak-ng", "\"" + textToSpeak.Replace("\"", "") + "\"") { UseShellExecute = false });
            }
            catch (ComponentModel.Win32Exception)
            {
            }
        }
    }
}
namespace System.Speech.Synthesis.TtsEngine { }
