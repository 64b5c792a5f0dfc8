// Indexes into XML_DB.g_lis_BaseValue_S.
public enum MY_BASEVALUE_S
{
	SHIP_TAG = 78,
}
