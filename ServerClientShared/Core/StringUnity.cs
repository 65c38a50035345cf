namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class StringUnity
    {
        /// <summary>
        /// The display length: a character outside ASCII (a CJK ideograph, say) counts 2, any other
        /// 1, so "ab" is 2 and two ideographs are 4.
        /// </summary>
        public static int GetStringLength(string value)
        {
            int length = 0;
            foreach (char c in value)
                length += c > 0x7F ? 2 : 1;
            return length;
        }
    }
}
