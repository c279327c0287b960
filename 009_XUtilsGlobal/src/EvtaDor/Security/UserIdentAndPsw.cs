/*
 * Checks and decodes a ten-digit user ident and a ten-letter password against the application's
 * settings. CheckUserParams validates the format, the application marker, a checksum from
 * GetCheckSum and the expiry from ValidTimeTo, stopping at the first failure and recording it in
 * UserError. SetUserParams separately derives the user type from the ident and two group masks
 * from the password. Password positions carry fixed meanings: 0–1 expiry, 2 application marker,
 * 3–4 extra groups, 5–6 experm groups, 7–9 checksum.
 */
namespace EvtaDor.Security
{
    using System;
    using System.Management;
    using System.Linq;

    using XUtils;
    using XUtils.Controls;
    using EvtaDor.Infos;

    using System.Text;

    public class UserIdentAndPsw
    {

        /// <summary>
        /// Each value carries a display label read through its Description attribute;
        /// CheckUserParams stores a single code and returns.
        /// </summary>
        [Flags]
        public enum EnumUserErr
        {
            [Description(Name = "...")]
            None = 0,

            [Description(Name = "Chyba(Kód)")]
            ErrUserIdent = 0x1,

            [Description(Name = "Chyba(Heslo)")]
            ErrUserPswd = 0x2,

            [Description(Name = "Chyba(Heslo2)")]
            ErrCrcPswd = 0x3,

            [Description(Name = "Chyba(Aplikace)")]
            ErrAppName = 0x4,

            [Description(Name = "Chyba(Aplikace2)")]
            ErrAppIdent = 0x5,

            [Description(Name = "Chyba(ČasPlatnosti)")]
            ErrTime = 0x6,

            [Description(Name = "Chyba(Jiná)")]
            ErrOther = 0x7,
        }

        /// <summary>
        /// SetUserParams picks the value from the ident's last six digits, and the activation panel
        /// shows its description.
        /// </summary>
        [Flags]
        public enum EnumUserType
        {
            [Description(Name = "(Neuvedeno)")]
            None            = 0,

            [Description(Name = "Uživatel-Host")]
            GstUser         = 10,

            [Description(Name = "Uživatel-Reg")]
            RegUser         = 11,

            [Description(Name = "Specialista-Host")]
            GstSpecial      = 20,

            [Description(Name = "Specialista-Reg")]
            RegSpecial      = 21,

            [Description(Name = "Expert")]
            RegExpert       = 30,

            [Description(Name = "Admin")]
            RegAdmin        = 50,
        }

        /// <summary>
        /// One bit per group, so eight groups fit the byte that SetUserParams builds from two
        /// password letters.
        /// </summary>
        [Flags]
        public enum EnumAddGroups : uint
        {
            None   = 0x00,

            Group1 = 0x01,
            
            Group2 = 0x02,

            Group3 = 0x04,

            Group4 = 0x08,

            Group5 = 0x10,

            Group6 = 0x20,

            Group7 = 0x40,

            Group8 = 0x80,
            
            All    = 0xff,
        }

        #region standard methods

        /// <summary>
        /// Writes the filtered ident and password back into the user record. The ident keeps only
        /// digits and must then be 10 long; the password is uppercased, keeps letters and '-', and
        /// must also be 10 long. Passing checkCRC = false skips the checksum step.
        /// </summary>
        public static void CheckUserParams(InfoApp appInfoItems, InfoUser userInfoItems, string keySign, bool checkCRC = true)
        {
            // UserType is cleared here, but only SetUserParams assigns it.
            userInfoItems.UserError = EnumUserErr.None;
            userInfoItems.UserType  = EnumUserType.None;

            // Ident
            userInfoItems.Ident     = GetOnlyValidItems(userInfoItems.Ident, true, false);
            if (string.IsNullOrWhiteSpace(userInfoItems.Ident) || userInfoItems.Ident.Length != 10)
            {
                userInfoItems.UserError = EnumUserErr.ErrUserIdent;
                return;
            }

            // Psw
            userInfoItems.Psw       = GetOnlyValidItems(userInfoItems.Psw.ToUpper(), false, true);
            if (string.IsNullOrWhiteSpace(userInfoItems.Psw) || userInfoItems.Psw.Length != 10)
            {
                userInfoItems.UserError = EnumUserErr.ErrUserPswd;
                return;
            }
            // Position 2 must be 'Z', 'X' or the first character of AppIdent; GetCheckSum uses the
            // same character to decide which fields enter the hash.
            if (userInfoItems.Psw[2] != 'Z' && userInfoItems.Psw[2] != 'X' && userInfoItems.Psw[2] != appInfoItems.Base.AppIdent[0])
            {
                userInfoItems.UserError = EnumUserErr.ErrAppIdent;
                return;
            }
            // Compute CRC from others data and received psw
            if (checkCRC && UserIdentAndPsw.GetCheckSum(appInfoItems, userInfoItems, keySign) != userInfoItems.Psw.Substring(7, 3))
            {
                // Reached when the last three letters differ from the checksum recomputed from the
                // first seven; an empty result from a failed GetCheckSum never matches.
                userInfoItems.UserError = EnumUserErr.ErrCrcPswd;
                return;
            }

            // TimeValid
            userInfoItems.TimeValid = ValidTimeTo(userInfoItems.Psw);
            // A null TimeValid means unlimited, so only a dated password can expire.
            if (userInfoItems.TimeValid.HasValue && DateTime.Now > userInfoItems.TimeValid)
            {
                userInfoItems.UserError = EnumUserErr.ErrTime;
                return;
            }

            return;
        }

        /// <summary>
        /// Ident digits 4–9 select the type: 0 admin, 1–2 expert, 3–9 registered specialist, 10
        /// guest specialist, 11–999990 registered user, 999999 guest user, and 999991–999998 leave
        /// None; for example "000005" gives RegSpecial. A non-numeric or short ident sets ErrOther
        /// and returns with everything cleared.
        /// </summary>
        public static void SetUserParams(InfoUser userInfoItems, bool checkPsw = true)
        {
            userInfoItems.UserType = EnumUserType.None;
            userInfoItems.ExtraGroups = EnumAddGroups.None;
            userInfoItems.ExpermGroups = EnumAddGroups.None;

            try
            {
                int user_type = int.MaxValue;

                try
                {
                    user_type = int.Parse(userInfoItems.Ident.Substring(4, 6));
                }
                catch
                {
                    userInfoItems.UserError = EnumUserErr.ErrOther;
                    return;
                }

                if (user_type == 0)
                {
                    userInfoItems.UserType = EnumUserType.RegAdmin;
                }
                else
                {
                    if (1 <= user_type && user_type <= 2)
                    {
                        userInfoItems.UserType = EnumUserType.RegExpert;
                    }
                    else
                    {
                        if (3 <= user_type && user_type <= 9)
                        {
                            userInfoItems.UserType = EnumUserType.RegSpecial;
                        }
                        else
                        {
                            if (user_type == 10)
                            {
                                userInfoItems.UserType = EnumUserType.GstSpecial;
                            }
                            else
                            {
                                if (11 <= user_type && user_type <= 999990)

                                {
                                    userInfoItems.UserType = EnumUserType.RegUser;
                                }
                                else
                                {
                                    if (user_type == 999999)
                                    {
                                        userInfoItems.UserType = EnumUserType.GstUser;
                                    }
                                }
                            }
                        }
                    }
                }

                // Admins get every group without reading the password; for other users each letter
                // minus 'A' is a 4-bit nibble, high then low, so "CF" gives 2 << 4 | 5 = 0x25,
                // which is Group1, Group3 and Group6.
                if (userInfoItems.UserType == EnumUserType.RegAdmin)
                {
                    userInfoItems.ExtraGroups = EnumAddGroups.All;
                    userInfoItems.ExpermGroups = EnumAddGroups.All;
                }
                else 
                {
                    byte one    = (byte)(userInfoItems.Psw[3] - 'A');
                    byte two    = (byte)(userInfoItems.Psw[4] - 'A');
                    byte extras = (byte)((one << 4) | two);
                    userInfoItems.ExtraGroups = (EnumAddGroups)(extras);

                    byte three  = (byte)(userInfoItems.Psw[5] - 'A');
                    byte four   = (byte)(userInfoItems.Psw[6] - 'A');
                    byte experts = (byte)((three << 4) | four);
                    userInfoItems.ExpermGroups = (EnumAddGroups)(experts);
                }
            }
            catch
            {
                // Reached when decoding fails, for example on a password shorter than seven
                // characters, leaving the type and both masks at None.
                userInfoItems.UserType = EnumUserType.None;
                userInfoItems.ExpermGroups = userInfoItems.ExtraGroups = EnumAddGroups.None; 
            }
        }

        /// <summary>
        /// Returns null, meaning unlimited, for a blank string, one shorter than 10, or one
        /// starting with "ZZ"; otherwise letter 0 counts 26-month blocks and letter 1 single months
        /// added to a fixed base date, so "BC" adds 1 × 26 + 2 = 28 months.
        /// </summary>
        public static DateTime? ValidTimeTo(string userPswdStr)
        {
            if (string.IsNullOrWhiteSpace(userPswdStr))
            {
                return null;
            }

            if (userPswdStr.Length < 10)
            {
                return null;
            }

            // Unlimited
            if (userPswdStr[0] == 'Z' && userPswdStr[1] == 'Z')
            {
                return null;
            }

            int userpsw_month   = (byte)(userPswdStr[0] - 'A');
            int userpsw_year    = (byte)(userPswdStr[1] - 'A');
            DateTime dtValid    = new DateTime(2010, 1, 31);
            dtValid             = dtValid.AddMonths(userpsw_month * 26 + userpsw_year);

            return dtValid;
        }

        /// <summary>
        /// Generate three chars control sum
        /// </summary>
        public static string GetCheckSum(InfoApp appInfoItems, InfoUser userInfoItems, string keySign)
        {
            try
            {
                StringBuilder builder = new StringBuilder();

                // Hashes the project name, short name, AppIdent unless the marker is 'Z' or 'X',
                // System unless it is 'Z' or 'Y', language, both targets, the ident and the first
                // seven password characters, all under keySign.
                builder.Append(appInfoItems.Base.ProjName);
                builder.Append(appInfoItems.Base.AppNameShort);

                if (userInfoItems.Psw[2] != 'Z' && userInfoItems.Psw[2] != 'X')
                {
                    builder.Append(appInfoItems.Base.AppIdent);
                }

                if (userInfoItems.Psw[2] != 'Z' && userInfoItems.Psw[2] != 'Y')
                {
                    builder.Append(appInfoItems.Base.System);
                }

                builder.Append(appInfoItems.Base.Language);

                builder.Append(userInfoItems.TargetArea);
                builder.Append(userInfoItems.TargetLocation);

                builder.Append(userInfoItems.Ident);
                builder.Append(userInfoItems.Psw.Substring(0, 7));

                // Crc
                var values = HashAndSignatureStatic.CreateHashHMACSHA256AsBytes(keySign, builder.ToString());
                
                // Adds the first five bytes, with the top bit of byte 0 masked off, to twice every
                // byte; the maximum is 1147 + 32 × 510 = 17467, which is below 26³ = 17576, so
                // three letters hold the whole value.
                int value = (int)values[4] + (int)values[3] + (int)values[2] + (int)values[1] + (int)(0x7F & values[0]);

                foreach (byte i in values)
                {
                    value += 2 * i;
                }
                
                // Devide
                string user_check = string.Empty;
                // Base-26 digits are written most significant first: 1000 gives 1000 % 26 = 12
                // ('M'), then 38 % 26 = 12 ('M'), then 1 ('B'), so "BMM".
                for (int i = 0; i < 3; i++)
                {
                    int revst = value % 26;
                    value = value / 26;
                    string tmp = ((char)(revst + 'A')).ToString();
                    user_check = tmp + user_check;
                }

                return user_check;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uppercases first, so lower-case letters survive the chars filter; "ab-1" gives "AB-"
        /// with chars only and "1" with nums only.
        /// </summary>
        public static string GetOnlyValidItems(string strData, bool nums, bool chars)
        {
            if (string.IsNullOrWhiteSpace(strData))
            {
                return string.Empty;
            }

            strData = strData.ToUpper();
            StringBuilder builder = new StringBuilder();

            foreach (char c in strData)
            {
                if (nums && ('0' <= c && c <= '9'))
                {
                    builder.Append(c);
                }

                if (chars && (('A' <= c && c <= 'Z') || (c == '-')))
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns the first seven filtered letters, which are the part GetCheckSum hashes, or
        /// "---" when fewer remain.
        /// </summary>
        public static string GetUserPswFirstPart(string userPswd)
        {
            if (string.IsNullOrWhiteSpace(userPswd))
            {
                return "---";
            }

            string psw = GetOnlyValidItems(userPswd, false, true);

            if (psw.Length < 7)
            {
                return "---";
            }
            return psw.Substring(0, 7);
        }


        #endregion standard methods

        #region common tools methods

        /// <summary>
        /// Relies on flag enum names: Group1 | Group3 prints as "1, 3", 0 as the none label and
        /// 0xff as the all label, each after a fixed prefix word.
        /// </summary>
        public static string GetFrendlyStringFromGroups(EnumAddGroups groups)
        {
            string result = groups.ToString();
            result = result.Replace("None",     "(žádné)");
            result = result.Replace("Group",    "");
            result = result.Replace("All",      "Všechny");

            return "Skupiny " + result;
        }


        #endregion common tools methods
    }
}
