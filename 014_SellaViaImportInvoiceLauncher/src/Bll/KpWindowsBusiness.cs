/*
 * Locates the windows of an external invoicing program by window class and title, and walks their
 * child windows by fixed positions to find the tool panel, the print button, the import panel and
 * the password dialogs. The constructor runs these lookups once, in a fixed order, and stores what
 * it finds in public fields. A field stays null or IntPtr.Zero when its window is not open. The
 * static members find the confirmation and warning dialogs, and stop the program and exit the
 * application after taking every invoicing lock.
 */
using SellaVia.Common.ExtendUtil.Helper;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.Mode;
using SellaVia.Common.Util.Win32;
using SellaVia.ImportInvoiceLauncher.Mode;
using SellaVia.SkpSdkApi.SkpApi.ApiHelper;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System;
using System.Collections.Generic;

namespace SellaVia.ImportInvoiceLauncher.Bll
{
    public class KpWindowsBusiness
    {
        /// <summary>
        /// Filled only when the invoice window, its navigator and a print button at the expected
        /// position are all found; otherwise it stays null.
        /// </summary>
        public KpWindowsItem kpWindow;
        public WindowInfoMode _kpWindowInfo;
        public WindowInfoMode _keToolPanleInfor;
        public WindowInfoMode _PrintInfor;

        /// <summary>
        /// When true, LoadTreeWnd skips hidden windows together with their subtrees.
        /// </summary>
        public bool isVisableWindows = true;
        /// <summary>
        /// When false, LoadTreeWnd skips windows that have the transparent extended style.
        /// </summary>
        public bool tran = false;

        /// <summary>
        /// Handle of the tax-device password dialog, or IntPtr.Zero when that dialog is not open.
        /// </summary>
        public IntPtr SKPWindowsHandle = IntPtr.Zero;
        /// <summary>
        /// Handle of the fourth child panel of the certificate password dialog, or IntPtr.Zero when
        /// that dialog is not open.
        /// </summary>
        public IntPtr SZZSWindowsHandle = IntPtr.Zero;
        //税控盘窗口编辑句柄
        public List<string> FindWindows = new List<string> { "减按征收（电子）", "差额征收（电子）", "增值税普通发票（电子）" };
        /// <summary>
        /// Import window found last wins: the 004/007 lookup, when it succeeds, replaces the 026
        /// one set earlier in the constructor.
        /// </summary>
        public InportWindowsMode KpInportWindows = null;
        public KpWindowsBusiness()
        {
            this.Query026FpKjWindows();
            SelectSKPMMFrom();
            SelectZSMAFrom();
            Query026ImportWindow();
            // The batch-import window is looked up only when invoice type "007" is in the
            // configured query list.
            if (FpKjConst.QueryFplxdms.Find(p => p.Value.ToString() == "007") != null)
            {
                Query004007KpInportWindow();
            }
        }
        /// <summary>
        /// Returns the info of the invoice confirmation dialog, or null when it is not open.
        /// </summary>
        public static WindowInfoMode FindKeSureWindow()
        {
            IntPtr windows = ProcesFormMsgHelper.FindWindow("TCustomBaseForm", "发票确认");
            if (IntPtr.Zero == windows)
            {
                return null;
            }
            else
            {
                WindowInfoMode windowInfor = Win32ExHelper.GetWindowInfo(windows);
                return windowInfor;
            }
        }
        /// <summary>
        /// Stops further manual invoicing and waits until no thread holds any of the invoicing
        /// locks. Only then is the external process stopped and the application ended.
        /// </summary>
        public static void RequestExitApp()
        {
            FpKjConst.IsCanHandKp = false;
            // The locks are nested in a fixed order, and exit happens inside all of them, so no
            // invoicing step holding one of these locks can be cut off halfway.
            lock (FpKjConst.Kp004Locker)
            {
                lock (FpKjConst.Kp026Locker)
                {
                    lock (FpKjConst.Kp007Locker)
                    {
                        lock (FpKjConst.Kp025Locker)
                        {
                            lock (BaseSkpHelper.apiLockHelper)
                            {
                                ProcessHelper.StopProcess("kp");
                                Environment.Exit(0);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the info of the warning dialog, or null when it is not open.
        /// </summary>
        public static WindowInfoMode FindWarnWindow()
        {
            IntPtr windows = ProcesFormMsgHelper.FindWindow("TCustomBaseForm", "警告信息");
            if (IntPtr.Zero == windows)
            {
                return null;
            }
            else
            {
                WindowInfoMode windowInfor = Win32ExHelper.GetWindowInfo(windows);
                return windowInfor;
            }
        }
        /// <summary>
        /// Finds the electronic-invoice window, walks to its import tool panel and records it as
        /// the type "026" import window. If the window is not open, KpInportWindows is left
        /// unchanged.
        /// </summary>
        public void Query026ImportWindow()
        {
            var name2 = "电子发票开具";
            var clasName2 = "TCustomBaseForm";
            IntPtr window2 = ProcesFormMsgHelper.FindWindow(clasName2, name2);
            if (window2 != IntPtr.Zero)
            {
                IntPtr childWindow2 = Win32API.FindWindowEx(window2, IntPtr.Zero, null, null);
                IntPtr childWindow22 = Win32API.FindWindowEx(childWindow2, IntPtr.Zero, null, null);
                IntPtr childWindow222 = IntPtr.Zero;
                // Each call passes the previous sibling as the start point, so after four calls
                // the handle is the fourth child.
                for (int i = 0; i < 4; i++)
                {
                    childWindow222 = Win32API.FindWindowEx(childWindow22, childWindow222, null, null);
                }
                var childWindow33 = childWindow222;
                IntPtr childWindow333 = Win32API.FindWindowEx(childWindow33, IntPtr.Zero, null, null);
                IntPtr childWindow3331 = Win32API.FindWindowEx(childWindow333, IntPtr.Zero, null, null);
                // The tool panel is the second child of that container; the first child serves
                // only as the start point for this search.
                IntPtr childWindow3332 = Win32API.FindWindowEx(childWindow333, childWindow3331, null, null);
                InportWindowsMode KpWindow2 = new InportWindowsMode();
                KpWindow2.KeImportToolPanleInfor = Win32ExHelper.GetWindowInfo(childWindow3332);
                KpWindow2.KpImportWindowInfo = Win32ExHelper.GetWindowInfo(window2);
                KpWindow2.Fplxdm = "026";
                KpInportWindows = KpWindow2;
            }
        }
        /// <summary>
        /// Same walk for the batch-import window, but it takes the fifth child and then the second
        /// child one level up. The invoice type is chosen from whichever invoicing window is open:
        /// "004" first, then "007".
        /// </summary>
        public void Query004007KpInportWindow()
        {
            var name2 = "批量导入";
            var clasName2 = "TCustomBaseForm";
            IntPtr window2 = ProcesFormMsgHelper.FindWindow(clasName2, name2);
            if (window2 != IntPtr.Zero)
            {
                IntPtr childWindow2 = Win32API.FindWindowEx(window2, IntPtr.Zero, null, null);
                IntPtr childWindow22 = Win32API.FindWindowEx(childWindow2, IntPtr.Zero, null, null);
                IntPtr childWindow222 = IntPtr.Zero;
                for (int i = 0; i < 5; i++)
                {
                    childWindow222 = Win32API.FindWindowEx(childWindow22, childWindow222, null, null);
                }
                var childWindow33 = childWindow222;
                IntPtr childWindow333 = Win32API.FindWindowEx(childWindow33, IntPtr.Zero, null, null);
                // Unlike the 026 walk, this searches directly under the fifth child, so the panel
                // is that child's second child.
                IntPtr childWindow3331 = Win32API.FindWindowEx(childWindow33, childWindow333, null, null);
                //0.增值税专用发票开具->TCustomBaseForm 1.增值税普通发票开具->TCustomBaseForm
                InportWindowsMode KpWindow2 = new InportWindowsMode();
                KpWindow2.KeImportToolPanleInfor = Win32ExHelper.GetWindowInfo(childWindow3331);
                KpWindow2.KpImportWindowInfo = Win32ExHelper.GetWindowInfo(window2);
                // If neither invoicing window is open, KpInportWindows keeps its earlier value
                // even though the import window was found.
                IntPtr pt = Win32API.GetWindowsEx("TCustomBaseForm", "增值税专用发票开具");
                if (pt != IntPtr.Zero)
                {
                    KpWindow2.Fplxdm = "004";
                    KpInportWindows = KpWindow2;
                }
                else
                {
                    IntPtr pt2 = Win32API.GetWindowsEx("TCustomBaseForm", "增值税普通发票开具");
                    if (pt2 != IntPtr.Zero)
                    {
                        KpWindow2.Fplxdm = "007";
                        KpInportWindows = KpWindow2;
                    }
                }
            }
        }
        /// <summary>
        /// 查找开正式票窗口
        /// </summary>
        public void Query026FpKjWindows()
        {
            // Titles are tried in list order, and only the first one found is examined.
            foreach (var name in FindWindows)
            {
                var clasName = "TCustomBaseForm";
                IntPtr window = ProcesFormMsgHelper.FindWindow(clasName, name);
                if (window != IntPtr.Zero)
                {
                    _kpWindowInfo = Win32ExHelper.GetWindowInfo(window);
                    IntPtr childWindow = Win32API.FindWindowEx(_kpWindowInfo.Hwnd, IntPtr.Zero, null, null);
                    IntPtr childWindow2 = Win32API.FindWindowEx(childWindow, IntPtr.Zero, null, null);
                    IntPtr childWindow33 = IntPtr.Zero;
                    // Four calls that start from the previous sibling give the fourth child of the
                    // grandchild window.
                    for (int i = 0; i < 4; i++)
                    {
                        childWindow33 = Win32API.FindWindowEx(childWindow2, childWindow33, null, null);
                    }
                    var childWindow3 = childWindow33;
                    IntPtr childWindow333 = Win32API.FindWindowEx(childWindow3, IntPtr.Zero, null, null);
                    IntPtr childWindow3331 = Win32API.FindWindowEx(childWindow333, IntPtr.Zero, null, null);
                    //下面是按钮了
                    WindowInfoMode windowInfo2 = Win32ExHelper.GetWindowInfo(childWindow3331);
                    //键盘Panle
                    List<IntPtr> Nagatives = new List<IntPtr>();
                    bool isMaybe = false;
                    // When the first child is not a TRzPanel it is taken as the tool panel;
                    // otherwise the tool panel is expected to be its next sibling and must be a
                    // TPanel.
                    if (windowInfo2.ClassName != "TRzPanel")
                    {
                        _keToolPanleInfor = Win32ExHelper.GetWindowInfo(childWindow3331);
                        IntPtr childWindow33344 = IntPtr.Zero;
                        // Collects the panel's children in order until FindWindowEx returns
                        // IntPtr.Zero, and notes whether a navigator control is among them.
                        do
                        {
                            childWindow33344 = Win32API.FindWindowEx(childWindow3331, childWindow33344, null, null);
                            WindowInfoMode windowInfo5 = Win32ExHelper.GetWindowInfo(childWindow33344);
                            if (windowInfo5.ClassName == "TRzDBNavigator")
                            {
                                isMaybe = true;
                            }
                            // The zero handle that ends the search is never added to the list.
                            if (childWindow33344 == IntPtr.Zero)
                            {
                                break;
                            }
                            Nagatives.Add(childWindow33344);
                        } while (true);
                    }
                    else
                    {
                        childWindow3331 = Win32API.FindWindowEx(childWindow333, childWindow3331, null, null);
                        _keToolPanleInfor = Win32ExHelper.GetWindowInfo(childWindow3331);
                        // If the sibling is not a TPanel, the method returns with _kpWindowInfo
                        // and _keToolPanleInfor set but kpWindow not built.
                        if (_keToolPanleInfor.ClassName != "TPanel")
                        {
                            return;
                        }
                        IntPtr childWindow333442 = IntPtr.Zero;
                        Nagatives = new List<IntPtr>();
                        do
                        {
                            childWindow333442 = Win32API.FindWindowEx(childWindow3331, childWindow333442, null, null);
                            WindowInfoMode windowInfo3 = Win32ExHelper.GetWindowInfo(childWindow333442);
                            if (windowInfo3.ClassName == "TRzDBNavigator")
                            {
                                isMaybe = true;
                            }
                            if (childWindow333442 == IntPtr.Zero)
                            {
                                break;
                            }
                            Nagatives.Add(childWindow333442);
                        } while (true);
                    }
                    // The print button is taken as the second-to-last child. For example, with 6
                    // children it is index 4, and it must be a TRzBmpButton.
                    if (isMaybe && Nagatives.Count > 4)
                    {
                        IntPtr childWindow333443 = Nagatives[Nagatives.Count - 2];
                        _PrintInfor = Win32ExHelper.GetWindowInfo(childWindow333443);
                        if (_PrintInfor.ClassName == "TRzBmpButton" && childWindow333443 != IntPtr.Zero)
                        {
                            kpWindow = new KpWindowsItem();
                            kpWindow.kpWindowInfo = _kpWindowInfo;
                            kpWindow.keToolPanleInfor = _keToolPanleInfor;
                            kpWindow.PrintInfor = _PrintInfor;
                        }
                    }
                    // The loop ends at the first window found, even when no print button was
                    // identified.
                    break;
                }
            }
        }
        /// <summary>
        /// 打印子窗口信息
        /// </summary>
        public void LoadTreeWnd(WindowInfoMode hParentWindowInfo, IntPtr hAfter, bool bTopWindow)
        {
            // Recursive depth-first walk of the child windows under hParentWindowInfo, starting
            // after hAfter, that links each child to its parent info. It stops at the first
            // navigator control found.
            while ((hAfter = Win32API.FindWindowEx(hParentWindowInfo.Hwnd, hAfter, null, null)) != IntPtr.Zero)
            {
                WindowInfoMode currentWindowsInfor = Win32ExHelper.GetWindowInfo(hAfter);
                currentWindowsInfor.ParentWindowsInfo = hParentWindowInfo;
                if (isVisableWindows)
                {
                    // 0x10000000 is the Win32 WS_VISIBLE style bit.
                    if ((currentWindowsInfor.WndInfo.dwStyle & 0x10000000) == 0) continue; //如果隐藏不显示了
                }
                if (!tran)
                {
                    // 0x20 is the Win32 WS_EX_TRANSPARENT extended style bit.
                    if ((currentWindowsInfor.WndInfo.dwExStyle & 0x20) != 0) //隐藏TRANSPARENT窗口
                        continue;
                }
                if (!string.IsNullOrEmpty(currentWindowsInfor.WindowText))
                {
                    // A child whose text matches one of the invoice window titles becomes the tool
                    // panel.
                    if (FindWindows.Find(p => p == currentWindowsInfor.WindowText) != null)
                    {
                        _keToolPanleInfor = currentWindowsInfor;
                    }
                }
                if (currentWindowsInfor.ClassName == "TRzDBNavigator")
                {

                    // The buttons are collected from the navigator's siblings under the same
                    // parent, not from the navigator's own children.
                    var hDest2 = IntPtr.Zero;
                    List<WindowInfoMode> childCommandPanelInfor = new List<WindowInfoMode>();
                    WindowInfoMode windowInfo;
                    //命令行panle
                    while ((hDest2 = Win32API.FindWindowEx(hParentWindowInfo.Hwnd, hDest2, null, null)) != IntPtr.Zero)
                    {
                        windowInfo = Win32ExHelper.GetWindowInfo(hDest2);
                        if (windowInfo.ClassName == "TRzBmpButton")
                        {
                            childCommandPanelInfor.Add(windowInfo);
                        }
                    }
                    // More than four buttons are needed, and the second-to-last becomes the print
                    // button. For example, with 5 buttons it is index 3.
                    if (childCommandPanelInfor.Count > 4)
                    {
                        _PrintInfor = childCommandPanelInfor[childCommandPanelInfor.Count - 2];
                        kpWindow = new KpWindowsItem();
                        kpWindow.kpWindowInfo = _kpWindowInfo;
                        kpWindow.keToolPanleInfor = _keToolPanleInfor;
                        kpWindow.PrintInfor = _PrintInfor;
                    }
                    // Returning here also stops the rest of this level, so later siblings are not
                    // visited.
                    return;
                }
                // Recursion passes IntPtr.Zero so the child's own children are enumerated from the
                // first one.
                LoadTreeWnd(currentWindowsInfor, IntPtr.Zero, false);
            }
        }
        public void SelectSKPMMFrom()
        {
            #region 初始化密码
            // Left as IntPtr.Zero when the dialog is not open.
            SKPWindowsHandle = ProcesFormMsgHelper.FindWindow("TSkpmmDlg", "税控盘密码");
            #endregion
        }
        public void SelectZSMAFrom()
        {
            #region 初始化密码
            var windowsText2 = "税务数字证书密码验证";
            var clasName2 = "TCustomBaseForm";
            // If the dialog is not open, SZZSWindowsHandle keeps its previous value.
            IntPtr window2 = ProcesFormMsgHelper.FindWindow(clasName2, windowsText2);
            if (window2 == IntPtr.Zero)
            {
                return;
            }
            IntPtr childWindow = Win32API.FindWindowEx(window2, IntPtr.Zero, null, null);
            IntPtr childWindow2 = Win32API.FindWindowEx(childWindow, IntPtr.Zero, null, null);
            IntPtr childWindow33 = IntPtr.Zero;
            // Four calls that start from the previous sibling give the fourth child of the
            // grandchild window.
            for (int i = 0; i < 4; i++)
            {
                childWindow33 = Win32API.FindWindowEx(childWindow2, childWindow33, null, null);
            }
            SZZSWindowsHandle = childWindow33;
            #endregion
        }
    }
}
