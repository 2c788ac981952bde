// Stands in for SAPI's SpeechLib (SpVoice text-to-speech, Temp.tts/ttsSkip). Speech goes to the
// espeak-ng program when it is installed; without it Speak throws and the callers stay silent.
using System.Diagnostics;

namespace SpeechLib
{
    public enum SpeechVoiceSpeakFlags { SVSFDefault = 0, SVSFlagsAsync = 1 }

    public class SpObjectToken
    {
        internal string Name;
    }

    public class ISpeechObjectTokens
    {
        private SpObjectToken[] tokens;

        internal ISpeechObjectTokens(SpObjectToken[] tokens)
        {
            this.tokens = tokens;
        }

        public SpObjectToken Item(int index)
        {
            return tokens[index];
        }
    }

    public interface SpVoice
    {
        SpObjectToken Voice { get; set; }
        ISpeechObjectTokens GetVoices(string requiredAttributes, string optionalAttributes);
        int Speak(string text, SpeechVoiceSpeakFlags flags);
        int Skip(string type, int numItems);
    }

    public class SpVoiceClass : SpVoice
    {
        private Process speaking;

        public SpObjectToken Voice { get; set; }

        // A female and a male voice, in the order the callers' mary (0) and mike (1) expect.
        public ISpeechObjectTokens GetVoices(string requiredAttributes, string optionalAttributes)
        {
            return new ISpeechObjectTokens(new SpObjectToken[] { new SpObjectToken { Name = "en+f3" }, new SpObjectToken { Name = "en+m3" } });
        }

        public int Speak(string text, SpeechVoiceSpeakFlags flags)
        {
            ProcessStartInfo info = new ProcessStartInfo("espeak-ng", Voice == null ? "" : "-v " + Voice.Name);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            speaking = Process.Start(info);
            speaking.StandardInput.Write(text);
            speaking.StandardInput.Close();
            if (flags != SpeechVoiceSpeakFlags.SVSFlagsAsync) speaking.WaitForExit();
            return 1;
        }

        // Skipping as many sentences as were queued stops what is being spoken.
        public int Skip(string type, int numItems)
        {
            if (speaking != null && !speaking.HasExited) speaking.Kill();
            return numItems;
        }
    }
}
