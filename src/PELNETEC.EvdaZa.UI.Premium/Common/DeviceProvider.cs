/*
 * Maps a device reference string to the CANopen view that draws it. Each view is built with the
 * same layout element and canvas. Substrings are tested in a fixed order, family first and then
 * model within the family, and the first match wins. References that match nothing fall through to
 * GenericFIPIO.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Premium.CANOpen.Common;
using PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.Common
{
    public static class DeviceProvider
    {
        /// <summary>
        /// Every test uses string.Contains, which is ordinal and case-sensitive, so "atv" does not
        /// match "ATV". A null refnum throws on the first test.
        /// </summary>
        public static IElement GetDevice(string refnum, ILayoutElement elem, IVirtualCanvas parent)
        {
            if (refnum.Contains("ATV"))
            {
                // "58F" is tested here, before the plain "58" below. A refnum with "58F" also
                // contains "58", so without this order it would get ATV58. Note that a "38"
                // anywhere in the string selects ATV.
                if (refnum.Contains("38") || refnum.Contains("58F"))
                {
                    return new ATV(refnum, elem, parent);
                }                
                else if (refnum.Contains("58"))
                {
                    return new ATV58(refnum, elem, parent);
                }
                else if (refnum.Contains("68"))
                {
                    return new ATV68(refnum, elem, parent);
                }
                else
                {
                    // Any other ATV refnum uses ATV, so every ATV reference returns from this
                    // block.
                    return new ATV(refnum, elem, parent);
                }
            }
            else if (refnum.Contains("STB"))
            {
                return new STB(refnum, elem, parent);
            }
            else if (refnum.Contains("XGKS") || refnum.Contains("XGPS"))
            {
                return new XGKS130Series(refnum, elem, parent);
            }
            else if (refnum.Contains("XBT"))
            {
                if (refnum.Contains("F011310") || refnum.Contains("F023310") || refnum.Contains("F024310") || refnum.Contains("F024510") || refnum.Contains("F024610"))
                {
                    return new XBTF012Series(refnum, elem, parent);
                }
                else if (refnum.Contains("F032310") || refnum.Contains("F034310") || refnum.Contains("F034510") || refnum.Contains("F034610") )
                {
                    return new XBTF03Series(refnum, elem, parent);
                }
                else if (refnum.Contains("FC022310"))
                {
                    return new XBTFC022310(refnum, elem, parent);
                }
                else if (refnum.Contains("FC044310") || refnum.Contains("FC044510") || refnum.Contains("FC044610") )
                {
                    return new XBTFC04Series(refnum, elem, parent);
                }
                else if (refnum.Contains("FC064310") || refnum.Contains("FC064510") || refnum.Contains("FC064610") )
                {
                    return new XBTFC06Series(refnum, elem, parent);
                }
                else if (refnum.Contains("FC084310") || refnum.Contains("FC084510") || refnum.Contains("FC084610") )
                {
                    return new XBTFC08Series(refnum, elem, parent);
                }
                else
                {
                    // XBT codes not listed above use XBTF012Series rather than GenericFIPIO.
                    return new XBTF012Series(refnum, elem, parent);
                }
            }
            else if (DeviceReference.IsMomentum(refnum))
            {
                return new MomentumIO(refnum, elem, parent);
            }
            else if (refnum.Contains("TBX"))
            {
                // Only the spaced form "TBX E" selects TBX08CSeries, and every other TBX refnum
                // uses TBX.
                if (refnum.Contains("TBX E"))
                {
                    return new TBX08CSeries(refnum, elem, parent);
                }
                else
                {
                    return new TBX(refnum, elem, parent);
                }
            }
            else if (refnum.Contains("TSX"))
            {
                // "37" and "57" are tested before "TSX E" and win over it. This branch has no
                // final else, so a TSX refnum matching none of the three ends at GenericFIPIO.
                if (refnum.Contains("37"))
                {
                    return new TSX37(refnum, elem, parent);
                }
                else if (refnum.Contains("57"))
                {
                    return new TSX57(refnum, elem, parent);
                }
                else if (refnum.Contains("TSX E"))
                {
                    return new TSX0816DSeries(refnum, elem, parent);
                }
            }
            else
            {
                #region Lexium Series CAnOpen Devices
                // This group is reached only when no family prefix above matched. LXM15 codes
                // matching none of these Lexium tests fall through.
                if (refnum.Contains("LXM15 L") || refnum.Contains("LXM15 MD28"))
                {
                    return new Lexium(refnum, elem, parent);
                }
                else if (refnum.Contains("LXM15 HC"))
                {
                    return new Lexium15HCSeries(refnum, elem, parent);
                }
                else if (refnum.Contains("LXM15 MD40") || refnum.Contains("LXM15 MD56"))
                {
                    return new Lexium2Temp(refnum, elem, parent);
                }
                else if (refnum.Contains("MHDA 1056"))
                {
                    return new MHDALexium1056(refnum, elem, parent);
                }
                else if (refnum.Contains("MHDA 11"))
                {
                    return new MHDALexium11Series(refnum, elem, parent);
                }
                else if (refnum.Contains("MHDA"))
                {
                    return new MHDALexium(refnum, elem, parent);
                }
                else if (refnum.Contains("FED") || refnum.Contains("FRD") || refnum.Contains("FSD"))
                {
                    // SPDrop then labels FED M32 and FSD M8 references as "OTHER COM".
                    return new SPDrop(refnum, elem, parent);
                }
                #endregion
            }

            // Catch-all for references that no test matched. GenericFIPIO only displays the
            // refnum.
            return new GenericFIPIO(refnum, elem, parent);
        }
    }
}
