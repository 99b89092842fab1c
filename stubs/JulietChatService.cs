// Stand-in for the Juliet chatbot service, an outside service that is not rebuilt here. It answers
// with the program's own help topic that shares the most words with the question.
using System;
using System.Linq;

namespace ZalleDor
{
    public static class JulietChatService
    {
        private static string[] Words(string text)
        {
            return text.ToLower().Split(" ,.!?'()>\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Where(w => w.Length > 2).Distinct().ToArray();
        }

        public static string Ask(string question)
        {
            string[] asked = Words(question);
            var best = Form1.OnlineHelpText.Split(new[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(topic => new { topic, shared = Words(topic).Count(asked.Contains) })
                .OrderByDescending(t => t.shared).ThenBy(t => t.topic.Length).First();
            return best.shared > 0 ? best.topic : "Sorry, I have no answer to that. Please try other words.";
        }
    }
}
