using System.Windows;
using System.Reflection;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using XUtils.DirsAndFiles;
using FrameworkClasses.Common;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.TaskBase;
using EvtaDor.FileStorage;
using System.Windows.Controls;

namespace FrameworkClasses.Common
{
    public class FrameworkUtils
    {
        /// <summary>
        /// Reads the enum name from the button's Tag, ignoring case. The casts to Button and string
        /// sit outside the try, so a wrong sender or Tag type throws. A null or unknown name yields
        /// default(T), the zero value of the enum.
        /// </summary>
        public static T ButtonToEnum<T>(object sender, bool showWarning = true)
        {
            string enumString = (string)((System.Windows.Controls.Button)sender).Tag;
            T resultEnum = default(T);
            try
            {
                resultEnum = (T)Enum.Parse(typeof(T), enumString, true);
            }
            catch
            {
                resultEnum = default(T);
                if (showWarning)
                {
                    // The text is empty here when Tag was null.
                    MessageBox.Show("PanelMain - Chybne tlacitko: '" + enumString + "'");
                }
            }
            return resultEnum;
        }
        /// <summary>
        /// Najde Task podle nazvu tasku nebo podle parametru
        /// </summary>
        public static FrmTaskConfig GetFrmTaskConfig(FrmModuleTasksConfig tasksInModule, object obj)
        {
            // Walks sections, groups, blocks and items in file order and returns the first hit, or
            // null. Only task items are checked, and only against their first module item.
            foreach (FrmSection section in tasksInModule.sections)
            {
                foreach (FrmGroup group in section.groups)
                {
                    foreach (FrmBlock block in group.blocks)
                    {
                        foreach (var frmItemBase in block.tasks)
                        {
                            if (frmItemBase is FrmTaskConfig)
                            {
                                FrmTaskConfig tmpTask = (FrmTaskConfig)frmItemBase;
                                // A TaskParamsBase is matched against taskParam and a string
                                // against taskName. An obj of any other type never matches.
                                if (obj is FrameworkClasses.TaskBase.TaskParamsBase)
                                {
                                    if (tmpTask.moduleItems[0].taskParam == (FrameworkClasses.TaskBase.TaskParamsBase)obj)
                                    {
                                        return tmpTask;
                                    }
                                }
                                if (obj is string)
                                {
                                    if (tmpTask.moduleItems[0].taskName == (string)obj)
                                    {
                                        return tmpTask;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Vola verejnou statickou metodu typu z assembly.
        /// Cast nazvu typu od posledni pomlcky se odstrani. Pri chybe vrati null.
        /// </summary>
        public static object InvokeDynamic(Assembly assembly, string typeName, string methodName, BindingFlags bindingType)
        {
            try
            {
                // Drops everything from the last dash, e.g. "Ns.Screen-2" becomes "Ns.Screen". A
                // dash at index 0 is left in place.
                if (typeName.LastIndexOf('-') > 0)
                {
                    typeName = typeName.Substring(0, typeName.LastIndexOf('-'));
                }
                // The assembly-qualified name restricts the lookup to the given assembly. An
                // unknown type gives a null tp, and the resulting exception ends in the catch.
                Type tp = Type.GetType(typeName + "," + assembly.FullName);
                // A public static member is invoked with no arguments. A member that returns null
                // looks the same as a failure.
                return tp.InvokeMember(methodName, bindingType | BindingFlags.Public | BindingFlags.Static, null, null, null);
            }
            catch
            {
                return null;
            }
        }
    }

    public class UserAndPerms
    {
        /// <summary>
        /// Parametry zadane uživatelem na Serveru, že mohou u uživatele omezit pracovní úkoly a login potom nemusí být v pořádku.
        /// </summary>
        public static UserPermission userPermission = null;
        /// <summary>
        /// Zjistit serverem zadané permission userů.
        /// </summary>
        public static void CheckUserPermissionFromServer(string userIdent, string usetPswd)
        {
            // Without server data, or with data for another user, the local login result stands.
            if (userPermission == null)
            {
                return;
            }
            // Compared against the digits of the entered ident only.
            if (userPermission.UserIdent != UserAndPswd.GetOnlyValidItems(userIdent, true, false))
            {
                return;
            }
            // Any state other than Active blocks the user, whatever the password.
            if (userPermission.state != FrameworkConstants.EnumUserPermissionState.Active)
            {
                UserAndPswd.actualUserState = FrameworkConstsBase.EnumUserState.LoggedBolcked;
                return;
            }
            if (userPermission.blockedUserPswds != null && userPermission.blockedUserPswds.Count > 0)
            {
                // Entries are compared with the first six password letters, the same part that
                // GetUserPswFirstPart shows.
                string userPswdPrefix = UserAndPswd.GetOnlyValidItems(usetPswd, false, true).Substring(0, 6);
                if (userPermission.blockedUserPswds.Contains(userPswdPrefix) == true)
                {
                    UserAndPswd.actualUserState = FrameworkConstsBase.EnumUserState.LoggedBolcked;
                }
            }
        }
        /// <summary>
        /// Nastavit povoleni tasku.
        /// Je vhodne volat kazdy signal, protoze ten postihne i signal LoggedIn a LoggedOut
        /// </summary>
        public static void SetTaskEnabled(List<ModuleGroup> groups)
        {
            // A group without requestUserType starts hidden and is raised to Yes only if one of
            // its items ends up enabled. A group hidden by its own type is skipped, and its items
            // keep their previous state.
            foreach (ModuleGroup group in groups)
            {
                if (group.requestUserType != 0)
                {
                    group.enabled = CheckPermissionForTask(UserAndPswd.actualUserType, group.requestUserType);
                    if (group.enabled == FrameworkConstsBase.EnumTaskEnabled.Hide)
                    {
                        continue;
                    }
                }
                else
                {
                    group.enabled = FrameworkConstsBase.EnumTaskEnabled.Hide;
                }
                ModuleItem firstBlock = null;
                bool blockHasMenu = false;
                bool groupHasMenu = false;
                bool blockHidden = false;
                foreach (ModuleItem moduleItem in group.items)
                {
                    if (moduleItem is ModuleItemBlock)
                    {
                        // A Begin item opens a block. Its own requestUserType can hide everything
                        // up to the matching End.
                        if (((ModuleItemBlock)moduleItem).block == ModuleItemBlock.EnumBlock.BeginHor  || ((ModuleItemBlock)moduleItem).block == ModuleItemBlock.EnumBlock.BeginVer  )
                        {
                            firstBlock = moduleItem;
                            blockHasMenu = false;
                            blockHidden = false;
                            if (moduleItem.requestUserType != 0)
                            {
                                moduleItem.enabled = CheckPermissionForTask(UserAndPswd.actualUserType, moduleItem.requestUserType);
                                if (moduleItem.enabled == FrameworkConstsBase.EnumTaskEnabled.Hide)
                                {
                                    blockHidden = true;
                                }
                            }
                        }
                        // End sets both markers to Yes when the block held at least one enabled
                        // item and was not hidden, otherwise to Hide. An End with no open Begin
                        // leaves the markers unchanged.
                        if (((ModuleItemBlock)moduleItem).block == ModuleItemBlock.EnumBlock.End)
                        {
                            if (firstBlock!=null)
                            {
                                if (blockHidden)
                                {
                                    blockHasMenu = false;
                                }
                                firstBlock.enabled = moduleItem.enabled = (blockHasMenu) ? FrameworkConstsBase.EnumTaskEnabled.Yes : FrameworkConstsBase.EnumTaskEnabled.Hide;
                            }
                            firstBlock = null;
                            blockHasMenu = false;
                        }
                    }
                    else
                    {
                        // Plain items are always evaluated, even inside a hidden block, but then
                        // they do not count toward the menus. A requestUserType of 0 gives Yes.
                        moduleItem.enabled = CheckPermissionForTask(UserAndPswd.actualUserType, moduleItem.requestUserType);
                        if (moduleItem.enabled == FrameworkConstsBase.EnumTaskEnabled.Yes)
                        {
                            if (!blockHidden)
                            {
                                blockHasMenu = groupHasMenu = true;
                            }
                        }
                    }

                }
                // This only raises the group. A group already Yes from its own permission stays
                // Yes even with no visible item.
                if (groupHasMenu)
                {
                    group.enabled = FrameworkConstsBase.EnumTaskEnabled.Yes;
                }
            }
        }

        /// <summary>
        /// Kontrola opravneni pro tasky
        /// </summary>
        public static FrameworkConstsBase.EnumTaskEnabled CheckPermissionForTask(FrameworkConstsBase.EnumUserType userType, FrameworkConstsBase.EnumUserType taskType)
        {
            // Grants when the user's level is numerically at least the task's, e.g. Master 5
            // against Expert 2. Otherwise any shared extra group bit grants. A task with no level
            // bits is open to every user, None included, and this method never returns No.
            FrameworkConstsBase.EnumTaskEnabled taskIsEnabled = FrameworkConstsBase.EnumTaskEnabled.Hide;
            // The ushort cast drops bit 16 and above, so ForThidDeviceOnly plays no part here.
            if ((((ushort)userType & 0x0007) >= ((ushort)taskType & 0x0007)))
            {
                taskIsEnabled = FrameworkConstsBase.EnumTaskEnabled.Yes;
            }
            else
            {
                if (((ushort)userType & 0xFF00 & (int)taskType & 0xFF00) != 0)
                {
                    taskIsEnabled = FrameworkConstsBase.EnumTaskEnabled.Yes;
                }
            }
            return taskIsEnabled;
        }
    }

    public class UserAndPswd
    {
        /// <summary>
        /// V preSetu se nepocita CRC heslo
        /// </summary>
        public static bool preSet = false;
        public static FrameworkConstsBase.EnumUserState actualUserState = FrameworkConstsBase.EnumUserState.None;
        public static FrameworkConstsBase.EnumUserType actualUserType = FrameworkConstsBase.EnumUserType.None;
        /// <summary>
        /// Vstup je zadane CRC a z USerName a UserIdent se podle stejnych klicu vypocita CRC,
        /// ktere se musi vyrovnat - jinak se CRC zadane nevypocita a znamena falsifikaci.
        /// Z CRC se ziska trida uzivatele uzivatele UserType.
        /// </summary>
        public static void UserCheck(string appCode, DateTime dateTimeActual, SetupServer setupServer)
        {
            // preSet counts as logged in even when the server flag is false.
            CheckUserParams(appCode, dateTimeActual, setupServer.targetArea, setupServer.targetLocation, setupServer.userIdent, setupServer.userPswd, setupServer.userLoggedYes || preSet);
            // skupiny rozsireni z hesla (ExtraGroup1 = Group1, ...) pro ulohy, ktere je ctou z InfoUserStatic
            EvtaDor.Infos.InfoUserStatic.Info.ExtraGroups = (EvtaDor.Security.UserIdentAndPsw.EnumAddGroups)((int)(actualUserType & FrameworkConstsBase.EnumUserType.ExtraGroupsMask) >> 8);
        }
        /// <summary>
        /// Vstup je zadane CRC a z USerName a UserIdent se podle stejnych klicu vypocita CRC,
        /// ktere se musi vyrovnat - jinak se CRC zadane nevypocita a znamena falsifikaci.
        /// Z CRC se ziska trida uzivatele uzivatele UserType.
        /// </summary>
        private static void CheckUserParams(string appCode, DateTime dateTimeActual, string tarArea, string tarLoc, string userIdent, string userPswd, bool loggedYes)
        {
            // Reset first, so every early return leaves type None and whatever state was set up to
            // that point.
            actualUserState = FrameworkConstsBase.EnumUserState.None;
            actualUserType = FrameworkConstsBase.EnumUserType.None;
            // When not logged in, state and type both stay None.
            if (loggedYes == false)
            {
                return;
            }
            try
            {
                // After filtering, the ident must be exactly 10 digits, e.g. "12-34 567890"
                // passes.
                string userIdentOut = GetOnlyValidItems(userIdent, true, false);
                if (string.IsNullOrWhiteSpace(userIdentOut) || userIdentOut.Length != 10)
                {
                    actualUserState = FrameworkConstsBase.EnumUserState.ErrUserIdent;
                    return;
                }
                // After filtering, the password must be exactly 10 letters, lowercase included.
                // Letter 0 is the app code, 1 and 2 the validity, 3 and 4 the extra groups, 5 the
                // high bits, and 7 to 9 the checksum of letters 0 to 6.
                string userPswdStr = GetOnlyValidItems(userPswd.ToUpper(), false, true);
                if (string.IsNullOrWhiteSpace(userPswdStr) || userPswdStr.Length != 10)
                {
                    actualUserState = FrameworkConstsBase.EnumUserState.ErrUserPswd;
                    return;
                }
                if (!preSet)
                {
                    // The checksum covers area and location (letters and digits only), the ident
                    // digits and the first seven password letters. Its three letters must equal
                    // letters 7 to 9. preSet skips this check.
                    string crcNew = GetCheckSum(GetOnlyValidItems(tarArea + tarLoc, true, true), userIdentOut, userPswdStr);
                    if (crcNew != userPswdStr.Substring(7, 3))
                    {
                        actualUserState = FrameworkConstsBase.EnumUserState.ErrCrcPswd;
                        return;
                    }
                }

                // 'Z' is accepted for any application; any other first letter must equal the first
                // character of appCode.
                if (userPswdStr[0] != 'Z' && userPswdStr[0] != appCode[0])
                {
                    actualUserState = FrameworkConstsBase.EnumUserState.ErrAppCode;
                    return;
                }

                // Set before the expiry check, which can still downgrade it.
                actualUserState = (preSet) ? FrameworkConstsBase.EnumUserState.LoggedPreSet : FrameworkConstsBase.EnumUserState.LoggedOK;

                DateTime? dtValidTo = ValidTimeTo(userPswdStr);
                if (dtValidTo.HasValue)
                {
                    // The limit is the first day of the encoded month. The timeout return leaves
                    // the type None.
                    if (dateTimeActual > dtValidTo)
                    {
                        actualUserState = FrameworkConstsBase.EnumUserState.LoggedTimeOut;
                        return;
                    }
                }
                int userIndex = Int32.MaxValue;
                try
                {
                    // Digits 4 to 9 of the ident. Six digits always parse here; the catch would
                    // leave LoggedOK with type None.
                    userIndex = Int32.Parse(userIdentOut.Substring(4, 6));
                }
                catch
                {
                    return;
                }
                // 0 is Master, 1 to 9 Expert, 11 to 999999 User. Index 10 gets no level bits, only
                // the group bits below.
                if (userIndex == 0)
                {
                    actualUserType = FrameworkConstsBase.EnumUserType.Master;
                }
                else if (1 <= userIndex && userIndex <= 9)
                {
                    actualUserType = FrameworkConstsBase.EnumUserType.Expert;
                }
                else if (11 <= userIndex && userIndex <= 999999)
                {
                    actualUserType = FrameworkConstsBase.EnumUserType.User;
                }
                // Letters 3 and 4 are two 4-bit values for bits 8 to 15, e.g. "B" and "C" give
                // 0x12, that is ExtraGroup2 and ExtraGroup5. A letter past 'P' no longer fits in
                // four bits, and the byte cast keeps only the low eight.
                byte lowByte = (byte)((userPswdStr[3] - 'A' << 4) | (userPswdStr[4] - 'A'));
                actualUserType = (FrameworkConstsBase.EnumUserType)((int)actualUserType | (lowByte << 8));
                // Letter 5 lands in bits 16 to 23, so 'B' sets ForThidDeviceOnly.
                byte highByte = (byte)(userPswdStr[5] - 'A');
                actualUserType = (FrameworkConstsBase.EnumUserType)((int)actualUserType | (highByte << 16));
            }
            catch
            {
                // Any other exception clears the type and reports ErrOther.
                actualUserType = FrameworkConstsBase.EnumUserType.None;
                actualUserState = FrameworkConstsBase.EnumUserState.ErrOther;
            }
        }
        /// <summary>
        /// Vrati Rok - Mesic do kdy je heslo platne, pokud je neomezene AA - vrati null
        /// </summary>
        public static DateTime? ValidTimeTo(string userPswdStr)
        {
            // "AA" means no expiry. Otherwise letter 1 adds two years per step and letter 2 one
            // month per step from the fixed base, e.g. "C" and "D" add 4 years and 3 months.
            if (userPswdStr[1] == 'A' && userPswdStr[2] == 'A')
            {
                return null;
            }
            int yearIndex = (byte)(userPswdStr[1] - 'A');
            int monthIndex = (byte)(userPswdStr[2] - 'A');
            DateTime dtValidTo = new DateTime(2010, 1, 1);
            dtValidTo = dtValidTo.AddYears(yearIndex * 2);
            dtValidTo = dtValidTo.AddMonths(monthIndex);
            return dtValidTo;
        }
        /// <summary>
        /// Vrati ciselnou nebo alfabetickou cast stringu. Pouzito pro UserIdent a UserPswd
        /// </summary>
        public static string GetOnlyValidItems(string strData, bool nums, bool chars)
        {
            // Uppercases first, so lowercase letters are kept, and a null string throws. Order is
            // preserved, e.g. "ab-12" with both flags gives "AB12".
            strData = strData.ToUpper();
            StringBuilder strB = new StringBuilder();
            foreach (char chr in strData)
            {
                if (nums)
                {
                    if (chr >= '0' && chr <= '9')
                    {
                        strB.Append(chr);
                    }
                }
                if (chars)
                {
                    if (chr >= 'A' && chr <= 'Z')
                    {
                        strB.Append(chr);
                    }
                }
            }
            return strB.ToString();
        }

        /// <summary>
        /// Vrati kontrolni soucet pro overeni, ze prava byla zadana spravnym novym systemem.
        /// </summary>
        private static string GetCheckSum(string targetArelAndLoc, string userIdent, string userPswd)
        {
            // Only the first seven password letters take part, so letters 7 to 9 can hold the
            // result.
            StringBuilder strB = new StringBuilder();
            strB.Append(targetArelAndLoc).Append(userIdent).Append(userPswd.Substring(0, 7));
            UInt16 sum16 = 0;
            for (int index = 0; index < strB.Length; index++)
            {
                // For each character the sum shifts left one bit, gains 1 if bit 15 is then set,
                // and adds the character code. UInt16 arithmetic wraps on overflow.
                sum16 <<= 1;
                if ((sum16 & 0x8000) != 0)
                {
                    sum16++;
                }
                sum16 += (byte)strB[index];
            }
            strB.Clear();
            // Three letters from A to Y, each from sum16 % 25.
            for (int pomIndex = 0; pomIndex < 3; pomIndex++)
            {
                byte pomSum = (byte)(sum16 % 25);
                sum16 -= (byte)(pomSum * 25);
                strB.Append((char)('A' + pomSum));
            }
            return strB.ToString();
        }
        /// <summary>
        /// Vrati vypisovatelnou cast UserPswd - prvnich 6 pismen
        /// </summary>
        public static string GetUserPswFirstPart(string userPswd)
        {
            // Returns "---" for empty input or fewer than six letters.
            if (String.IsNullOrWhiteSpace(userPswd))
            {
                return "---";
            }
            string pomUserPswd = GetOnlyValidItems(userPswd, false, true);
            if (pomUserPswd.Length < 6)
            {
                return "---";
            }
            return pomUserPswd.Substring(0, 6);
        }
    }
}
