/*
 * Holds one quiz question and its answers in Japanese and English.
 */
namespace SilverQuiz {
    public class QuizQuestion {
        public string questionJP;
        public string[] answerJP;
        public string questionEN;
        public string[] answerEN;
        public int answerNo;
    }
}
