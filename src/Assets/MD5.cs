/*
 * Computes the MD5 digest of a string and returns it as 32 lowercase hex characters, doing all
 * unsigned 32-bit arithmetic on long values through helper routines. Encrypt refills the two
 * static power tables and has ConvertToWordArray turn the text into padded 32-bit words. It then
 * runs 64 steps per 16-word block through the FF, GG, HH and II helpers, adds each block's result
 * into the running state, and finally prints the four state words byte by byte. The shift helpers
 * read the static tables, so they depend on Encrypt having filled them first. Text with no
 * character above 0xFF is hashed one byte per character; otherwise the whole string is hashed as
 * UTF-8.
 */
using System;
using System.Text;

public class MD5
{
    // ===========================================================
    // Constants
    // ===========================================================
    const int WORD_FROM_BITS  = 32;  // 在一個word的bits總數
    const int WORD_FROM_BYTES = 4;   // 在一個word的bytes總數
    const int BYTE_FROM_BITS  = 8;   // 在一個byte的bits總數

    // ===========================================================
    // Fields
    // ===========================================================
    static long[] _PowerToLong = new long[31];  // 供移位計算用 256(2^8) -> _PowerToLong[7]=256
    /// <summary>
    /// _BitsLong[i] holds 2^(i+1) − 1, a mask of the low i+1 bits, e.g. _BitsLong[7] = 255 and
    /// _BitsLong[30] = 0x7FFFFFFF.
    /// </summary>
    static long[] _BitsLong    = new long[31];  // 供位元取得用 1024(2^10) -> 255(2^10 -1) -> _BitsLong[9]=255

    /// <summary>
    /// Needs a non-null message, because ConvertToWordArray reads sMessage.Length first. An empty
    /// string still yields one 16-word block holding only the 0x80 marker and a zero length.
    /// </summary>
    public static string Encrypt(string sMessage)
    {
        // 公用的值在此定義
        for (int i = 0; i <= 30; i++)
        {
            //計算所需要用到的 1-32 binary的情況
            _BitsLong[i] = Convert.ToInt64(((Math.Pow(2, (i + 1))) - 1));

            //計算所需要用到的 1-32 2^n 次方的情況
            _PowerToLong[i] = Convert.ToInt64(Math.Pow(2, i));
        }


        string StrMd5Hex = string.Empty;    //此次訊息的MD5值
        //訊息分割成陣列
        long[] WordMessage = null;

        // nWordCount advances 16 words (64 bytes) per pass; ConvertToWordArray always returns a
        // multiple of 16 words, so every block index plus 15 stays in range.
        long nWordCount = 0;
        // Step 0,定義各值
        long A     = 0;
        long B     = 0;
        long C     = 0;
        long D     = 0;
        long a     = 0;
        long b     = 0;
        long c     = 0;
        long d     = 0;
        // Rotation amounts: each round cycles through its own four values, one per step, e.g.
        // round 1 uses 7, 12, 17, 22 and then repeats them.
        const long S11 = 7;
        const long S12 = 12;
        const long S13 = 17;
        const long S14 = 22;
        const long S21 = 5;
        const long S22 = 9;
        const long S23 = 14;
        const long S24 = 20;
        const long S31 = 4;
        const long S32 = 11;
        const long S33 = 16;
        const long S34 = 23;
        const long S41 = 6;
        const long S42 = 10;
        const long S43 = 15;
        const long S44 = 21;

        // Step 1 & 2 IO 及 訊息填滿512Bit
        WordMessage = ConvertToWordArray(sMessage);

        // Step 3 設定共使用幾個32Bit的單位
        // Step 4 分配區塊及設定初始值
        A = 0x67452301;
        // Starting state of the digest; each step updates one of A to D in place through its ref
        // argument, and the state carries from one block into the next.
        B = 0xEFCDAB89;
        C = 0x98BADCFE;
        D = 0x10325476;

        // Step 5 Hash Compute
        for (nWordCount = 0; nWordCount < WordMessage.Length; nWordCount = nWordCount + 16)
        {
            // Copies taken at the start of the block, added back after its 64 steps.
            a = A;
            b = B;
            c = C;
            d = D;

            // Round 1 takes message words 0 to 15 in order. Each call updates the word passed by
            // ref from the other three, so the updated word cycles A, D, C, B and each state word
            // changes once every four steps.
            MakeMD5_FF(ref A, B, C, D, WordMessage[nWordCount + 0], S11, 0xD76AA478); /* 1 */
            MakeMD5_FF(ref D, A, B, C, WordMessage[nWordCount + 1], S12, 0xE8C7B756); /* 2 */
            MakeMD5_FF(ref C, D, A, B, WordMessage[nWordCount + 2], S13, 0x242070DB); /* 3 */
            MakeMD5_FF(ref B, C, D, A, WordMessage[nWordCount + 3], S14, 0xC1BDCEEE); /* 4 */
            MakeMD5_FF(ref A, B, C, D, WordMessage[nWordCount + 4], S11, 0xF57C0FAF); /* 5 */
            MakeMD5_FF(ref D, A, B, C, WordMessage[nWordCount + 5], S12, 0x4787C62A); /* 6 */
            MakeMD5_FF(ref C, D, A, B, WordMessage[nWordCount + 6], S13, 0xA8304613); /* 7 */
            MakeMD5_FF(ref B, C, D, A, WordMessage[nWordCount + 7], S14, 0xFD469501); /* 8 */
            MakeMD5_FF(ref A, B, C, D, WordMessage[nWordCount + 8], S11, 0x698098D8); /* 9 */
            MakeMD5_FF(ref D, A, B, C, WordMessage[nWordCount + 9], S12, 0x8B44F7AF); /* 10 */
            MakeMD5_FF(ref C, D, A, B, WordMessage[nWordCount + 10], S13, 0xFFFF5BB1); /* 11 */
            MakeMD5_FF(ref B, C, D, A, WordMessage[nWordCount + 11], S14, 0x895CD7BE); /* 12 */
            MakeMD5_FF(ref A, B, C, D, WordMessage[nWordCount + 12], S11, 0x6B901122); /* 13 */
            MakeMD5_FF(ref D, A, B, C, WordMessage[nWordCount + 13], S12, 0xFD987193); /* 14 */
            MakeMD5_FF(ref C, D, A, B, WordMessage[nWordCount + 14], S13, 0xA679438E); /* 15 */
            MakeMD5_FF(ref B, C, D, A, WordMessage[nWordCount + 15], S14, 0x49B40821); /* 16 */

            // Round 2 starts at word 1 and steps by 5 modulo 16: 1, 6, 11, 0, 5 and so on.
            MakeMD5_GG(ref A, B, C, D, WordMessage[nWordCount + 1], S21, 0xF61E2562); /* 17 */
            MakeMD5_GG(ref D, A, B, C, WordMessage[nWordCount + 6], S22, 0xC040B340); /* 18 */
            MakeMD5_GG(ref C, D, A, B, WordMessage[nWordCount + 11], S23, 0x265E5A51); /* 19 */
            MakeMD5_GG(ref B, C, D, A, WordMessage[nWordCount + 0], S24, 0xE9B6C7AA); /* 20 */
            MakeMD5_GG(ref A, B, C, D, WordMessage[nWordCount + 5], S21, 0xD62F105D); /* 21 */
            MakeMD5_GG(ref D, A, B, C, WordMessage[nWordCount + 10], S22, 0x2441453); /* 22 */
            MakeMD5_GG(ref C, D, A, B, WordMessage[nWordCount + 15], S23, 0xD8A1E681); /* 23 */
            MakeMD5_GG(ref B, C, D, A, WordMessage[nWordCount + 4], S24, 0xE7D3FBC8); /* 24 */
            MakeMD5_GG(ref A, B, C, D, WordMessage[nWordCount + 9], S21, 0x21E1CDE6); /* 25 */
            MakeMD5_GG(ref D, A, B, C, WordMessage[nWordCount + 14], S22, 0xC33707D6); /* 26 */
            MakeMD5_GG(ref C, D, A, B, WordMessage[nWordCount + 3], S23, 0xF4D50D87); /* 27 */
            MakeMD5_GG(ref B, C, D, A, WordMessage[nWordCount + 8], S24, 0x455A14ED); /* 28 */
            MakeMD5_GG(ref A, B, C, D, WordMessage[nWordCount + 13], S21, 0xA9E3E905); /* 29 */
            MakeMD5_GG(ref D, A, B, C, WordMessage[nWordCount + 2], S22, 0xFCEFA3F8); /* 30 */
            MakeMD5_GG(ref C, D, A, B, WordMessage[nWordCount + 7], S23, 0x676F02D9); /* 31 */
            MakeMD5_GG(ref B, C, D, A, WordMessage[nWordCount + 12], S24, 0x8D2A4C8A); /* 32 */

            // Round 3 starts at word 5 and steps by 3 modulo 16: 5, 8, 11, 14, 1 and so on.
            MakeMD5_HH(ref A, B, C, D, WordMessage[nWordCount + 5], S31, 0xFFFA3942); /* 33 */
            MakeMD5_HH(ref D, A, B, C, WordMessage[nWordCount + 8], S32, 0x8771F681); /* 34 */
            MakeMD5_HH(ref C, D, A, B, WordMessage[nWordCount + 11], S33, 0x6D9D6122); /* 35 */
            MakeMD5_HH(ref B, C, D, A, WordMessage[nWordCount + 14], S34, 0xFDE5380C); /* 36 */
            MakeMD5_HH(ref A, B, C, D, WordMessage[nWordCount + 1], S31, 0xA4BEEA44); /* 37 */
            MakeMD5_HH(ref D, A, B, C, WordMessage[nWordCount + 4], S32, 0x4BDECFA9); /* 38 */
            MakeMD5_HH(ref C, D, A, B, WordMessage[nWordCount + 7], S33, 0xF6BB4B60); /* 39 */
            MakeMD5_HH(ref B, C, D, A, WordMessage[nWordCount + 10], S34, 0xBEBFBC70); /* 40 */
            MakeMD5_HH(ref A, B, C, D, WordMessage[nWordCount + 13], S31, 0x289B7EC6); /* 41 */
            MakeMD5_HH(ref D, A, B, C, WordMessage[nWordCount], S32, 0xEAA127FA); /* 42 */
            MakeMD5_HH(ref C, D, A, B, WordMessage[nWordCount + 3], S33, 0xD4EF3085); /* 43 */
            MakeMD5_HH(ref B, C, D, A, WordMessage[nWordCount + 6], S34, 0x4881D05); /* 44 */
            MakeMD5_HH(ref A, B, C, D, WordMessage[nWordCount + 9], S31, 0xD9D4D039); /* 45 */
            MakeMD5_HH(ref D, A, B, C, WordMessage[nWordCount + 12], S32, 0xE6DB99E5); /* 46 */
            MakeMD5_HH(ref C, D, A, B, WordMessage[nWordCount + 15], S33, 0x1FA27CF8); /* 47 */
            MakeMD5_HH(ref B, C, D, A, WordMessage[nWordCount + 2], S34, 0xC4AC5665); /* 48 */

            // Round 4 starts at word 0 and steps by 7 modulo 16: 0, 7, 14, 5, 12 and so on.
            MakeMD5_II(ref A, B, C, D, WordMessage[nWordCount + 0], S41, 0xF4292244); /* 49 */
            MakeMD5_II(ref D, A, B, C, WordMessage[nWordCount + 7], S42, 0x432AFF97); /* 50 */
            MakeMD5_II(ref C, D, A, B, WordMessage[nWordCount + 14], S43, 0xAB9423A7); /* 51 */
            MakeMD5_II(ref B, C, D, A, WordMessage[nWordCount + 5], S44, 0xFC93A039); /* 52 */
            MakeMD5_II(ref A, B, C, D, WordMessage[nWordCount + 12], S41, 0x655B59C3); /* 53 */
            MakeMD5_II(ref D, A, B, C, WordMessage[nWordCount + 3], S42, 0x8F0CCC92); /* 54 */
            MakeMD5_II(ref C, D, A, B, WordMessage[nWordCount + 10], S43, 0xFFEFF47D); /* 55 */
            MakeMD5_II(ref B, C, D, A, WordMessage[nWordCount + 1], S44, 0x85845DD1); /* 56 */
            MakeMD5_II(ref A, B, C, D, WordMessage[nWordCount + 8], S41, 0x6FA87E4F); /* 57 */
            MakeMD5_II(ref D, A, B, C, WordMessage[nWordCount + 15], S42, 0xFE2CE6E0); /* 58 */
            MakeMD5_II(ref C, D, A, B, WordMessage[nWordCount + 6], S43, 0xA3014314); /* 59 */
            MakeMD5_II(ref B, C, D, A, WordMessage[nWordCount + 13], S44, 0x4E0811A1); /* 60 */
            MakeMD5_II(ref A, B, C, D, WordMessage[nWordCount + 4], S41, 0xF7537E82); /* 61 */
            MakeMD5_II(ref D, A, B, C, WordMessage[nWordCount + 11], S42, 0xBD3AF235); /* 62 */
            MakeMD5_II(ref C, D, A, B, WordMessage[nWordCount + 2], S43, 0x2AD7D2BB); /* 63 */
            MakeMD5_II(ref B, C, D, A, WordMessage[nWordCount + 9], S44, 0xEB86D391); /* 64 */

            // Adds the block's saved input state back, each sum wrapping modulo 2^32.
            A = UnSignedConvert(A, a);   //防止數字崩潰
            B = UnSignedConvert(B, b);   //防止數字崩潰
            C = UnSignedConvert(C, c);   //防止數字崩潰
            D = UnSignedConvert(D, d);   //防止數字崩潰
        }

        // Each word is printed low byte first, two digits per byte, so a state word of 0x67452301
        // prints as 01234567.
        StrMd5Hex = (HexValueFromWord(A) + HexValueFromWord(B) + HexValueFromWord(C) + HexValueFromWord(D)).ToLower();

        return StrMd5Hex;
    }

    /// <summary>
    ///  將10進位的數字轉換成16進位的文字
    /// </summary>
    /// <param name="hex"></param>
    /// <returns></returns>
    private static string BaseConvertToHex(long hex)
    {
        string s = string.Empty;
        // Maps one digit from 0 to 15 to its hex character; 0 to 9 fall through to decimal text,
        // which stays one character because ConvertToHex only passes remainders modulo 16.
        switch (hex)
        {
            case 10:
                s = "a";
                break;
            case 11:
                s = "b";
                break;
            case 12:
                s = "c";
                break;
            case 13:
                s = "d";
                break;
            case 14:
                s = "e";
                break;
            case 15:
                s = "f";
                break;
            default:
                s = Convert.ToString(hex);
                break;
        }
        return s;
    }

    /// <summary>
    /// 將10進位的數字轉換成16進位的文字
    /// </summary>
    /// <param name="dec"></param>
    /// <returns></returns>
    private static string ConvertToHex(long dec)
    {
        string strHex = string.Empty;

        // Prepends each remainder so the most significant digit ends up first, e.g. 171 gives "b",
        // then 10 gives "a", for "ab"; 0 or a negative value skips the loop and returns an empty
        // string.
        while (dec > 0)
        {
            strHex = BaseConvertToHex(dec % 16) + strHex;
            dec = dec / 16;
        }
        return strHex;
    }

    /// <summary>
    /// 四個word(32Bit)轉換成文字形式
    /// </summary>
    /// <param name="lValue">32Bits長的字</param>
    /// <returns></returns>
    private static string HexValueFromWord(long lValue)
    {
        string WordValue = string.Empty;
        long ThisValue = 0;

        for (int BitsCount = 0; BitsCount <= 3; BitsCount++)
        {
            // Right-shifts by 0, 8, 16, then 24 and masks with _BitsLong[7] = 255 to take the
            // word's bytes from lowest to highest.
            ThisValue = ConvertRight_bw(lValue, (BitsCount * BYTE_FROM_BITS)) & (_BitsLong[7]);
            // Prefixing "0" and keeping the last two characters pads one-digit bytes, so 5 becomes
            // "05"; a zero byte is written as "00" directly because ConvertToHex returns an empty
            // string for 0.
            if (ThisValue > 0)
                WordValue = WordValue + ("0" + ConvertToHex(ThisValue)).Substring(("0" + ConvertToHex(ThisValue)).Length - 2);
            else
                WordValue = WordValue + "00";
        }

        return WordValue;
    }

    /// <summary>
    /// 轉換到word單位
    /// </summary>
    /// <param name="sMessage"></param>
    /// <returns></returns>
    private static long[] ConvertToWordArray(string sMessage)
    {
        long[] word = null;

        int StrLength        = 0;
        int NumberOfWords    = 0;
        long[] WordArray     = null;
        int ByteCount        = 0;
        int BytePosition     = 0;
        int WArray       = 0;

        // Characters up to 0xFF are copied as one byte each. The first character above 0xFF
        // replaces the partly filled array with the UTF-8 bytes of the whole string, whose length
        // can differ. So "é" alone hashes as the single byte 0xE9, but in a string that also holds
        // a character above 0xFF it becomes two UTF-8 bytes.
        byte[] MessageBytes = new byte[sMessage.Length];
        for (int i = 0; i < sMessage.Length; i++)
        {
            if (sMessage[i] > 0xFF) { MessageBytes = Encoding.UTF8.GetBytes(sMessage); break; }
            MessageBytes[i] = (byte)sMessage[i];
        }
        StrLength = MessageBytes.Length;
        // Rounds up to whole 16-word (64-byte) blocks, leaving room for the 0x80 marker and the
        // 8-byte length: 55 bytes give (63 / 64 + 1) × 16 = 16 words, and 56 bytes give (64 / 64 +
        // 1) × 16 = 32 words.
        NumberOfWords = (((StrLength + 8) / 64) + 1) * 16;
        WordArray = new long[(NumberOfWords)]; // NUmberOfWords = 512Bit的NumberOfWords 倍
        ByteCount = 0;
        BytePosition = 0;

        // Packs bytes little-endian: byte k goes into word k / 4 at bit 8 × (k % 4), so "abcd"
        // makes word 0 equal to 0x64636261.
        for (ByteCount = 0; ByteCount < StrLength; ByteCount++)
        {
            WArray = ByteCount / WORD_FROM_BYTES;
            BytePosition = (ByteCount % WORD_FROM_BYTES) * BYTE_FROM_BITS;
            WordArray[WArray] = (WordArray[WArray]) | (ConverLeft_bw(MessageBytes[ByteCount], BytePosition));
        }

        // After the loop ByteCount equals StrLength, so the 0x80 marker lands in the byte right
        // after the message.
        WArray = ByteCount / WORD_FROM_BYTES;
        BytePosition = (ByteCount % WORD_FROM_BYTES) * BYTE_FROM_BITS;
        WordArray[WArray] = WordArray[WArray] | (ConverLeft_bw(0x0080, BytePosition));
        // The last two words hold the message length in bits, low 32 bits first and then the bits
        // above. The low word is StrLength × 8 by a left shift of 3, and the high word is
        // StrLength shifted right by 29; 3 bytes give 24 and 0.
        WordArray[NumberOfWords - 2] = ConverLeft_bw(StrLength, 3);
        WordArray[NumberOfWords - 1] = ConvertRight_bw(StrLength, 29);

        word = WordArray;
        return word;
    }

    /// <summary>
    /// 進行第四輪II的OPT運算
    /// </summary>
    /// <param name="a">The a.</param>
    /// <param name="b">The b.</param>
    /// <param name="c">The c.</param>
    /// <param name="d">The d.</param>
    /// <param name="x">The x.</param>
    /// <param name="s">The s.</param>
    /// <param name="ac">The ac.</param>
    private static void MakeMD5_II(ref long a, long b, long c, long d, long x, long s, long ac)
    {
        // Computes a = b + rotl(a + I(b, c, d) + x + ac, s), with every sum done by
        // UnSignedConvert so the stored result stays within 32 bits. MakeMD5_HH, MakeMD5_GG and
        // MakeMD5_FF repeat this with H, G and F.
        a = UnSignedConvert(a, UnSignedConvert(UnSignedConvert(MakeMD5_I(b, c, d), x), ac));
        a = LeftRotate(a, s);
        a = UnSignedConvert(a, b);
    }

    /// <summary>
    /// 進行第三輪HH的OPT運算
    /// </summary>
    /// <param name="a">The a.</param>
    /// <param name="b">The b.</param>
    /// <param name="c">The c.</param>
    /// <param name="d">The d.</param>
    /// <param name="x">The x.</param>
    /// <param name="s">The s.</param>
    /// <param name="ac">The ac.</param>
    private static void MakeMD5_HH(ref long a, long b, long c, long d, long x, long s, long ac)
    {
        a = UnSignedConvert(a, UnSignedConvert(UnSignedConvert(MakeMD5_H(b, c, d), x), ac));
        a = LeftRotate(a, s);
        a = UnSignedConvert(a, b);
    }

    /// <summary>
    /// 進行第二輪GG運算
    /// </summary>
    /// <param name="a">The a.</param>
    /// <param name="b">The b.</param>
    /// <param name="c">The c.</param>
    /// <param name="d">The d.</param>
    /// <param name="x">The x.</param>
    /// <param name="s">The s.</param>
    /// <param name="ac">The ac.</param>
    private static void MakeMD5_GG(ref long a, long b, long c, long d, long x, long s, long ac)
    {
        a = UnSignedConvert(a, UnSignedConvert(UnSignedConvert(MakeMD5_G(b, c, d), x), ac));
        a = LeftRotate(a, s);
        a = UnSignedConvert(a, b);
    }

    /// <summary>
    /// 第一輪FF的OPT運算
    /// </summary>
    /// <param name="a">The a.</param>
    /// <param name="b">The b.</param>
    /// <param name="c">The c.</param>
    /// <param name="d">The d.</param>
    /// <param name="x">The x.</param>
    /// <param name="s">The s.</param>
    /// <param name="ac">The ac.</param>
    private static void MakeMD5_FF(ref long a, long b, long c, long d, long x, long s, long ac)
    {
        a = UnSignedConvert(a, UnSignedConvert(UnSignedConvert(MakeMD5_F(b, c, d), x), ac));
        a = LeftRotate(a, s);
        a = UnSignedConvert(a, b);
    }

    /// <summary>
    /// 進行運算的 I OPT
    /// </summary>
    /// <param name="x">The x.</param>
    /// <param name="y">The y.</param>
    /// <param name="z">The z.</param>
    /// <returns></returns>
    private static long MakeMD5_I(long x, long y, long z)
    {
        long MD5_I = 0;
        // ~z on a long also sets bits above 31; UnSignedConvert reads only bits 0 to 31 of its
        // inputs, so those extra bits drop out when the result is summed.
        MD5_I = y ^ (x | (~z));
        return MD5_I;
    }

    /// <summary>
    /// 進行 H OPT運算
    /// </summary>
    /// <param name="x">The x.</param>
    /// <param name="y">The y.</param>
    /// <param name="z">The z.</param>
    /// <returns></returns>
    private static long MakeMD5_H(long x, long y, long z)
    {
        long MD5_H = 0;
        MD5_H = (x) ^ (y) ^ (z);
        return MD5_H;
    }

    /// <summary>
    /// 進行 G OPT運算
    /// </summary>
    /// <param name="x">The x.</param>
    /// <param name="y">The y.</param>
    /// <param name="z">The z.</param>
    /// <returns></returns>
    private static long MakeMD5_G(long x, long y, long z)
    {
        long MD5_G = 0;
        // As in MakeMD5_I, the high bits set by ~ are ignored by the following UnSignedConvert.
        MD5_G = (((x) & (z)) | ((y) & (~z)));
        return MD5_G;
    }

    /// <summary>
    /// 進行運算 F OPT運算
    /// </summary>
    /// <param name="x">The x.</param>
    /// <param name="y">The y.</param>
    /// <param name="z">The z.</param>
    /// <returns></returns>
    private static long MakeMD5_F(long x, long y, long z)
    {
        long MD5_F = 0;
        // As in MakeMD5_I, the high bits set by ~ are ignored by the following UnSignedConvert.
        MD5_F = (((x) & (y)) | ((~x) & (z)));
        return MD5_F;
    }

    /// <summary>
    /// 防止被以 unsingned 32位元形式使用時當機
    /// </summary>
    /// <param name="lX">The l X.</param>
    /// <param name="lY">The l Y.</param>
    /// <returns></returns>
    private static long UnSignedConvert(long lX, long lY)
    {
        long BackResult = 0;
        long lX8 = 0;
        long lY8 = 0;
        long lX4 = 0;
        long lY4 = 0;
        long lResult = 0;

        // Adds lX and lY modulo 2^32 while keeping every intermediate below 2^31: bits 31 and 30
        // of each input are split off and handled separately from the low 30 bits.
        lX8 = (lX & 0x80000000);
        lY8 = (lY & 0x80000000);
        lX4 = (lX & 0x40000000);
        lY4 = (lY & 0x40000000);
        // Summing only the low 30 bits gives at most 0x7FFFFFFE, with bit 30 as their carry. The
        // branches then add the two bit-30 inputs by hand; when both are set they make 2^31, so
        // bit 31 flips. The two bit-31 inputs are added by XOR, so any carry out of bit 31 is
        // dropped.
        lResult = (lX & 0x3fffffff) + (lY & 0x3fffffff);

        //相加大於0x7fffffff 即發生溢位 目前丟棄無妨
        if (Convert.ToBoolean(lX4 & lY4))
        {
            //最高位同位且為1 再相加一個最高位
            lResult = lResult ^ 0x80000000 ^ lX8 ^ lY8;
        }
        else if (Convert.ToBoolean(lX4 | lY4))
        {
            //最高位不同位
            if (Convert.ToBoolean(lResult & 0x40000000))
            {
                // Exactly one input has bit 30 and the low sum already has it, so adding 2^30
                // clears bit 30 and carries into bit 31, hence XOR 0xC0000000. E.g. 0xFFFFFFFF + 1
                // gives a low sum of 0x40000000, then 0x80000000, then XOR lX8 gives 0.
                lResult = lResult ^ 0xC0000000 ^ lX8 ^ lY8;
            }
            else
            {
                // No carry out of bit 30 here, so adding the single 2^30 just sets it.
                lResult = lResult ^ 0x40000000 ^ lX8 ^ lY8;
            }
        }
        else
        {
            //最高位同位且為0 再相加一個最高位
            lResult = lResult ^ lX8 ^ lY8;
        }

        BackResult = lResult;

        return BackResult;
    }

    /// <summary>
    /// 向左旋轉轉bit
    /// </summary>
    /// <param name="lValue">The l value.</param>
    /// <param name="bitsToConvert">The bits to convert.</param>
    /// <returns></returns>
    private static long LeftRotate(long lValue, long bitsToConvert)
    {
        long Rotate = 0;
        // Works for s from 1 to 31: the left shift drops bits that pass bit 31, and the right
        // shift by 32 − s brings them back at the bottom, e.g. 0x80000001 rotated by 1 gives 2 | 1
        // = 3.
        Rotate = (ConverLeft_bw(lValue, bitsToConvert)) | (ConvertRight_bw(lValue, (32 - bitsToConvert)));
        return Rotate;
    }

    /// <summary>
    /// 向右移動 共Shifts個bits
    /// </summary>
    /// <param name="lValue">The l value.</param>
    /// <param name="bitsToConvert">The bits to convert.</param>
    /// <returns></returns>
    private static long ConvertRight_bw(long lValue, long bitsToConvert)
    {
        long result = 0;

        // Logical right shift of a 32-bit value; counts 1 to 30 take the general path and 31 the
        // special case, while counts above 31 would index past the 31-entry tables.
        if (bitsToConvert == 0)
        {
            result = (long)lValue;
            return result;
        }

        // A shift by 31 leaves only the old bit 31, now as bit 0.
        if (bitsToConvert == 31)
        {
            //向右移動Shift個bits
            if (Convert.ToBoolean(lValue & 0x80000000))
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        // Bit 31 is masked off before dividing, so the quotient is a plain shift of a value below
        // 2^31; bit 0 is shifted out anyway. Then 0x40000000 / 2^(n−1) = 2^(31−n) puts the old bit
        // 31 back at its shifted place, e.g. 0x80000000 shifted by 4 gives 0x08000000.
        result = ((long)(lValue) & 0x7ffffffe) / _PowerToLong[bitsToConvert];

        if (Convert.ToBoolean(lValue & 0x80000000))
        {
            result = result | ((0x40000000) / _PowerToLong[bitsToConvert - 1]);
        }
        return result;
    }

    /// <summary>
    /// 向左移動 共Shifts個bits
    /// </summary>
    /// <param name="lValue">The l value.</param>
    /// <param name="bitsToConvert">The bits to convert.</param>
    /// <returns></returns>
    private static long ConverLeft_bw(long lValue, long bitsToConvert)
    {
        long result = 0;

        // Left shift within 32 bits for counts 0 to 31; bits pushed past bit 31 are discarded.
        if (bitsToConvert == 0)
        {
            result = (long)lValue;
            return result;
        }

        // A shift by 31 keeps only bit 0, which lands in bit 31.
        if (bitsToConvert == 31)
        {
            if (Convert.ToBoolean((long)lValue & 1))
                result = 0x80000000;
            else
                result = 0;
            return result;
        }

        // Bit 31 − n is the one that will land in bit 31. When it is set, only the bits below it
        // (mask _BitsLong[30 − n]) are multiplied and bit 31 is ORed in, so the product never
        // reaches 2^32. E.g. 0x18000000 shifted by 4: bit 27 is set, 0x18000000 & 0x07FFFFFF is 0,
        // and the result is 0x80000000.
        if (Convert.ToBoolean((long)lValue & _PowerToLong[31 - bitsToConvert]))
        {
            result = (
                (((long)lValue & _BitsLong[31 - (bitsToConvert + 1)]) * _PowerToLong[bitsToConvert]
                )
                | 0x80000000);
        }
        else
        {
            // Bit 31 − n is clear, so masking to the bits below 32 − n keeps the product under
            // 2^31.
            result = (
                ((long)lValue & _BitsLong[31 - bitsToConvert]) * _PowerToLong[bitsToConvert]
                );
        }

        return result;
    }
}
