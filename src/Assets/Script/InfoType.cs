// 알림창 종류 : 0 - Init / 1 - Exit
public enum InfoType {
	Init = 0,
	Exit = 1
}
