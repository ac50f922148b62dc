// 언어 (Singleton.fInit 의 Language 값 : 1 일본어, 2 한국어)
public enum LANGUAGE
{
	JP = 1,
	KO = 2
}
