// 카테고리 번호 (0 : A 피부, 1 : B 얼굴장식, 2 : C 앞머리, 3 : D 뒷머리 ... 18 : S 글자)
public enum PastelsIndex {
	SkinA, AdornmentB, HairFrontC, HairBackD, DressE, ShirtF, PantsG, SkirtH, PoseI, SocksJ,
	ShoesK, AccGlassL, AccHairbandM, AccNecklaceN, AccEarringO, AccBagP, EtcQ, SpeechBubbleR, FontS
}
