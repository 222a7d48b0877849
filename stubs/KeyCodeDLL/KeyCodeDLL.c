/* Stand-in for KeyCodeDLL.dll, the maker's native licence engine, which can't be had here.
 * It only lets the program run: InitEngine (ordinal #2) does nothing and VerifyKeyCode
 * (ordinal #1) refuses every key. Built by HTML5VideoPlayer.csproj off Windows. */

void InitEngine(int productID, const char *strAux)
{
}

int VerifyKeyCode(const char *strUserName, const char *strKeyCode)
{
	return 0;
}
