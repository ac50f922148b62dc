// 쿠폰 종류 (InfoController.CouponSuccess)
public enum COUPON
{
	CHAPTER2,
	PRINCE,
	INDIAN,
	WITCH,
	PRINCESS,
	CHAPTER8,
	MERMAID
}
