// Stand-in for System.Speech (Mono lacks it; the registry's package is Windows-only).
namespace System.Speech.Synthesis { }
namespace System.Speech.Synthesis.TtsEngine { }
