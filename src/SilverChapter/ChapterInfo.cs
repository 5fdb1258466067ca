/*
 * Maps a chapter value to the strings the chapter menu shows for it: an English-side title, a
 * Japanese title and a short number tag, all fixed once in the constructor. Two helpers build the
 * prefixed menu caption and pick a title by language.
 */
namespace SilverChapter
{
	public struct ChapterInfo
	{
		public SystemManager.Chapter chapter;

		public ChapterInfo (SystemManager.Chapter chapter)
		{
            this.chapter = chapter;
		    // The lookup key is the chapter's value plus 8. A plain label such as P06_YAMI matches
		    // the chapter whose value is eight below it, while a label written as X + 8 matches
		    // chapter X itself. Any chapter that lands on no label gets the UNDEFINED strings.
		    switch ((SystemManager.Chapter)((int)chapter + 8))
		    {
                case SystemManager.Chapter.NONE:
                    titleEN = "blanqueamiento";
                    titleJP = "ホワイトアウト";
		            number = "#25";
		            break;
                case SystemManager.Chapter.P01_RDE:
                    titleEN = "charla";
                    titleJP = "談話室タムラ";
                    number = "#!";
                    break;
                case SystemManager.Chapter.P02_RSP:
                    titleEN = "defunción";
                    titleJP = "ライフカット";
                    number = "#5";
                    break;
                case SystemManager.Chapter.P03_RPA:
                    titleEN = "kamuíndrome";
                    titleJP = "カムイドローム";
                    number = "#4";
                    break;
                case SystemManager.Chapter.P04_RKA:
                    titleEN = "desfile";
                    titleJP = "パレード";
                    number = "#3";
                    break;
                case SystemManager.Chapter.P05_RLI:
                    titleEN = "espectro";
                    titleJP = "スペクトラム";
                    number = "#2";
                    break;
                case SystemManager.Chapter.P06_YAMI:
                    titleEN = "señuelo";
                    titleJP = "デコイマン";
                    number = "#1";
                    break;
                case SystemManager.Chapter.T00_Lunatic + 8:
                    titleEN = "lunáticos";
                    titleJP = "ルナティックス";
                    number = "#0";
                    break;
                case SystemManager.Chapter.P01_RDE + 8:
		            titleEN = "YUME";
                    titleJP = "ユメ";
                    number = "*1";
                    break;
                case SystemManager.Chapter.P02_RSP + 8:
		            titleEN = "HANA";
                    titleJP = "ハナ";
                    number = "*2";
                    break;
                case SystemManager.Chapter.P03_RPA + 8:
		            titleEN = "TSUKI";
                    titleJP = "ツキ";
                    number = "*3";
                    break;
                case SystemManager.Chapter.P04_RKA + 8:
		            titleEN = "AI";
                    titleJP = "アイ";
                    number = "*4";
                    break;
                case SystemManager.Chapter.P05_RLI + 8:
		            titleEN = "HIKARI";
                    titleJP = "ヒカリ";
                    number = "*5";
                    break;
                case SystemManager.Chapter.P06_YAMI + 8:
		            titleEN = "YAMI";
                    titleJP = "ヤミ";
                    number = "*6";
                    break;
                // Every branch, the default included, sets all three properties, because a struct
                // constructor must assign every backing field before it returns.
                default:
		            titleEN = "UNDEFINED";
                    titleJP = "________";
		            number = "--";
		            break;
		    }

        }

    public string titleEN
		{
			get;
			private set;
		}

	    public string titleJP
	    {
	        get;
	        private set;
	    }

	    public string number { get; private set; }

	    public string GetChapterSelectionTitleXNumber()
		{
			// Chapters with a value of zero or below get "caso "; GetSection counts those as
			// Transmitter or None. Positive ones, the Placebo section, get "informe ". For
			// example, a non-positive chapter tagged "#3" reads "caso #3".
			string zTitle = "caso ";
		    if ((int)chapter > 0)
		    {
		        zTitle = "informe ";
		    }

            return zTitle+ number ;
		}

		public string GetChapterSelectionTitle(SystemManager.Language language)
		{
		    // Any language other than Japanese falls back to the English-side title.
		    if (language == SystemManager.Language.Japanese)
		        return titleJP;
		    return titleEN;
		}
	}
}
