public static class AppInfo
{
    // 当前语言, 即语言表中的列号
    public static int language;
}
