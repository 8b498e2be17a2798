/*
 * Folds a Windows locale ID onto the one ID the program uses for that language or its nearest
 * listed language, through one switch in MapLanguageID. The class holds no state, so any instance
 * gives the same answer for the same input.
 */
namespace RALNELIA
{
    // Maps input LanguageID to the Language ID you need
    public class LanguageMap
    {
        /// <summary>
        /// Returns an ID for every input and never throws; zero, negative and unknown values fall
        /// to the default and come back as given.
        /// </summary>
        public int MapLanguageID(int langID)
        {
            switch (langID)
            {
                //Arabic
                case 2049:
                case 3073:
                case 4097:
                case 5121:
                case 6145:
                case 7169:
                case 8193:
                case 9217:
                case 10241:
                case 11265:
                case 12289:
                case 13313:
                case 14337:
                case 15361:
                case 16385:
                    // Each Arabic regional ID shares the low byte 0x01 with the result; for
                    // example 3073 (0xC01) returns 0x401, which is 1025.
                    return 0x401;
                //Chinese (Simplified) - Singapore
                case 4100:
                    return 0x804;
                //Chinese (Traditional) - Hong Kong S.A.R., Macao S.A.R.
                case 3076:
                case 5124:
                    return 0x404;
                // Dutch - Belgium
                case 2067:
                    return 0x413;
                // French
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                case 6156:
                    return 0x40C;
                // German
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    return 0x407;
                // Italian - Switzerland
                case 2064:
                    return 0x410;
                //Korean (Johab)
                case 2066:
                    return 0x412;
                //Norwegian (Nynorsk)
                case 2068:
                    return 0x414;
                //Portuguese - Portugal
                case 2070:
                    return 0x416;
                //Romanian - Moldova
                case 2072:
                    return 0x418;
                //Ukrainian, Russian - Moldova
                case 1058:
                case 2073:
                    // 1058 (0x422) has a different low byte from 0x419, so this pairing cannot be
                    // derived by clearing sublanguage bits and must stay listed by hand.
                    return 0x419;
                //Serbian - Latin
                case 2074:
                    // 2074 (0x81A) goes to 0xC1A, not to 0x41A as the pattern of the other cases
                    // would give.
                    return 0xC1A;
                //Swedish - Finland
                case 2077:
                    return 0x41D;
                // Spanish variants, Basque and Galician
                case 1069:
                case 1110:
                case 2058:
                case 3082:
                case 4106:
                case 5130:
                case 6154:
                case 7178:
                case 8202:
                case 9226:
                case 10250:
                case 11274:
                case 12298:
                case 13322:
                case 14346:
                case 15370:
                case 16394:
                case 17418:
                case 18442:
                case 19466:
                case 20490:
                    return 0x40A;
                default:
                    // None of the target IDs is itself a case, so mapping a result again returns
                    // it unchanged; for example 3082 gives 0x40A, and 0x40A gives 0x40A.
                    return langID;
            }
        }
    }
}
