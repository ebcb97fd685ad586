/*
 * Validates an imported invoice DataTable and returns every problem found as one text, which is
 * empty when nothing is wrong. CheckExcel first requires each column named by GetKpExcleColumns.
 * It then takes the first row's 发票类型代码 as the code all rows must share, and walks the rows
 * collecting messages about required values, decimal precision, and whether 税额 and 金额 agree with
 * 税率, 单价 and 数量. It also edits the table it is given: a blank 使用优惠政策标识 becomes "0", and 税额, 金额,
 * 折扣金额 or 折扣税额 with more than two decimals are rewritten as two-decimal strings, so later readers
 * of the table see the adjusted values. Some errors end the whole check at once and return only
 * the messages gathered so far.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SellaVia.SkpSdkApi.Check
{
    /// <summary>
    /// Holds no state; both members are static.
    /// </summary>
    public class ExcleKpCheckBussiness
    {

        /// <summary>
        /// 检查excel 正确性
        /// </summary>
        public static string CheckExcel(DataTable excelDataTable)
        {
            // A null table gets the template error before any column is looked at.
            if (excelDataTable == null)
            {
                return "导入数据模板错误！";
            }

            // Messages from all rows are appended here in row order, and the result is returned as
            // it stands.
            string errMessage = "";
            // 检查导入文件列是否正确！
            List<string> clos = GetKpExcleColumns();
            // The method returns on the first missing column, so a table lacking several columns
            // reports only the first of them in list order.
            foreach (string item in clos)
            {
                if (!excelDataTable.Columns.Contains(item))
                {
                    errMessage += "缺少列:" + item + "\r\n";
                    return errMessage;
                }
            }

            //第一行中 发票类型代码只能为007，004，026
            if (excelDataTable.Rows.Count == 0)
            {
                // A table with the right columns but no rows is rejected as a template error.
                return errMessage + "导入数据模板错误！";
            }
            // The first row fixes the invoice type code for the whole table; a DBNull cell turns
            // into "" here and then fails the check below.
            string fplxdmFirst = excelDataTable.Rows[0]["发票类型代码"].ToString().Trim();
            // A bad first-row code is recorded but checking goes on, and any later row whose code
            // differs from this first value is reported again in the loop.
            if (!fplxdmFirst.Equals("007") && !fplxdmFirst.Equals("004") && !fplxdmFirst.Equals("026"))
            {
                errMessage += "第一行发票类型代码格式错误!";
            }

            // This is the row number printed in messages, starting at 2 for the first DataRow.
            // Every path that leaves a row early increments it before leaving, because the
            // increment at the bottom of the loop is skipped on those paths.
            int hang = 2;
            foreach (DataRow excelDataRow in excelDataTable.Rows)
            {
                //判断完整性和是否符合
                string hsbz = excelDataRow["含税标志"].ToString().Trim();
                #region 检查必录项
                //单据号
                if (string.IsNullOrWhiteSpace(excelDataRow["单据号"].ToString().Trim()))
                {
                    errMessage += "第" + hang + "行：单据号为空!\r\n";
                }
                //使用优惠政策标识
                var yhzcbs = excelDataRow["使用优惠政策标识"].ToString().Trim();
                // A blank flag is written back into the row as "0", so code that reads the table
                // after this check sees "0" rather than an empty cell.
                if (string.IsNullOrWhiteSpace(excelDataRow["使用优惠政策标识"].ToString().Trim()))
                {
                    excelDataRow["使用优惠政策标识"] = "0";
                    yhzcbs = "0";
                }
                if (yhzcbs != "0" && yhzcbs != "1")
                {
                    errMessage += "第" + hang + "行：优惠政策标识非法!\r\n";
                }
                //零税率标识
                var lslbs = excelDataRow["零税率标识"].ToString().Trim();
                // 零税率标识 may be left empty; when it is filled, only "1", "2" or "3" pass.
                if (!string.IsNullOrEmpty(lslbs) && lslbs != "1" && lslbs != "2" && lslbs != "3")
                {
                    errMessage += "第" + hang + "行：零税率标识非法!\r\n";
                }
                //发票类型代码
                if (!excelDataRow["发票类型代码"].ToString().Trim().Equals(fplxdmFirst))
                {
                    errMessage += "第" + hang + "行：发票类型代码错误!\r\n";
                }
                //含税标志
                if (hsbz != "1" && hsbz != "0")
                {

                    // A row with a bad 含税标志 skips every amount check, because both tax formulas
                    // below branch on this flag.
                    errMessage += "第" + hang + "行：含税标志为空或值不对!\r\n";
                    hang++;
                }
                else
                {
                    // 折扣金额 and 折扣税额 must be both filled or both empty; a missing partner is
                    // reported, but the row's checks continue.
                    if (!string.IsNullOrEmpty(excelDataRow["折扣金额"].ToString()))
                    {
                        if (string.IsNullOrEmpty(excelDataRow["折扣税额"].ToString()))
                        {
                            errMessage += "第" + hang + "行：输入了折扣金额但没有输入折扣税额\r\n";

                        }
                    }
                    if (!string.IsNullOrEmpty(excelDataRow["折扣税额"].ToString()))
                    {
                        if (string.IsNullOrEmpty(excelDataRow["折扣金额"].ToString()))
                        {
                            errMessage += "第" + hang + "行：输入了折扣税额但没有输入折扣金额\r\n";
                        }

                    }
                    // 单价 and 数量 must also be both blank or both filled. A mismatch skips the rest
                    // of the row through continue, so the later tax checks can rely on this
                    // pairing.
                    if (string.IsNullOrWhiteSpace(excelDataRow["单价"].ToString()))
                    {
                        if (!string.IsNullOrWhiteSpace(excelDataRow["数量"].ToString()))
                        {
                            errMessage += "第" + hang + "行：单价为空但数量不为空\r\n";
                            hang++;
                            continue;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(excelDataRow["数量"].ToString()))
                        {
                            errMessage += "第" + hang + "行：单价不为空但数量为空\r\n";
                            hang++;
                            continue;
                        }
                    }

                    #endregion
                    #region 检查金额 数量 税额等的精度
                    //商品价税合计 
                    try
                    {
                        // A blank 金额 ends the whole check immediately, unlike most row errors,
                        // which only add a message.
                        if (string.IsNullOrWhiteSpace(excelDataRow["金额"].ToString().Trim()))
                        {
                            return errMessage += "第" + hang + "行：金额输入为空!\r\n";
                        }
                        else
                        {
                            if (Convert.ToDouble(excelDataRow["金额"].ToString().Trim()) < 0)
                            {
                                errMessage += "第" + hang + "行：商品金额为负数!\r\n";
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：金额输入类型错误!\r\n";
                    }
                    //商品税额
                    double se = 0.00;
                    try
                    {
                        se = Convert.ToDouble(excelDataRow["税额"].ToString());
                    }
                    catch (Exception )
                    {
                        return errMessage += "第" + hang + "行：税额输入为空或类型错误!\r\n";
                    }

                    try
                    {
                        // When DecimalLength reports more than two decimals, both the cell and se
                        // are rounded with "f2" (12.3456 becomes 12.35), so the later tax
                        // comparison uses the rounded figure.
                        if (excelDataRow["税额"].ToString().Trim().DecimalLength() > 2)
                        {
                            excelDataRow["税额"] = se.ToString("f2");
                            se = Convert.ToDouble(se.ToString("f2"));
                        }
                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：税额输入类型错误!\r\n";
                    }
                    //超过精度截取
                    try
                    {
                        // 金额 is rewritten the same way, and sumJe below is read from the rewritten
                        // text.
                        if (excelDataRow["金额"].ToString().Trim().DecimalLength() > 2)
                        {
                            excelDataRow["金额"] = Convert.ToDouble(excelDataRow["金额"].ToString().Trim()).ToString("f2");
                        }
                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：金额输入类型错误!\r\n";
                    }
                    try
                    {
                        // The DataRow indexer returns DBNull.Value rather than null for an empty
                        // cell, so this branch is entered for empty cells too, and they reach
                        // DecimalLength as "".
                        if (excelDataRow["折扣金额"] != null)
                        {
                            if (excelDataRow["折扣金额"].ToString().Trim().DecimalLength() > 2)
                            {
                                excelDataRow["折扣金额"] = Convert.ToDouble(excelDataRow["折扣金额"].ToString().Trim()).ToString("f2");
                            }
                        }


                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：折扣金额输入类型错误!\r\n";
                    }
                    try
                    {
                        if (excelDataRow["折扣税额"] != null)
                        {
                            if (excelDataRow["折扣税额"].ToString().Trim().DecimalLength() > 2)
                            {
                                excelDataRow["折扣税额"] = Convert.ToDouble(excelDataRow["折扣税额"].ToString().Trim()).ToString("f2");
                            }
                        }

                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：折扣税额输入类型错误!\r\n";
                    }
                    //税率
                    try
                    {
                        // A blank 税率 ends the check.
                        if (string.IsNullOrWhiteSpace(excelDataRow["税率"].ToString().Trim()))
                        {
                            return errMessage += "第" + hang + "行：税率输入为空!\r\n";
                        }
                        else
                        {
                            // Excess rate precision is only reported; the row still goes on to the
                            // tax check using the rate as entered.
                            if (excelDataRow["税率"].ToString().Trim().DecimalLength() > 2)
                            {
                                errMessage += "第" + hang + "行：商品税率精度超过2位!\r\n";
                            }
                        }

                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：税率输入类型错误!\r\n";
                    }
                    #endregion
                    #region 检查税额等计算的准确性
                    // The amount was already proven parseable above; the rate is parsed here.
                    double rate = 0;
                    try
                    {
                        rate = Convert.ToDouble(excelDataRow["税率"].ToString().Trim());
                    }
                    catch (Exception)
                    {
                        return errMessage += "第" + hang + "行：税率输入类型错误!\r\n";
                    }
                    // This reads 金额 after any "f2" rewrite made above.
                    double sumJe = Convert.ToDouble(excelDataRow["金额"].ToString().Trim());
                    //单价为空
                    if (string.IsNullOrWhiteSpace(excelDataRow["数量"].ToString()))
                    {
                        if (hsbz == "0")
                        {
                            // With 含税标志 "0", 金额 excludes tax: for 金额 100 and 税率 0.13, 税额 must be
                            // 13.00. Both sides are compared after two-decimal rounding.
                            if (se != Convert.ToDouble((sumJe * rate).ToString("f2")))
                            {
                                errMessage += "第" + hang + "行：商品税额错误" + se + "," + (sumJe * rate).ToString("f2") + "\r\n";
                            }
                        }
                        else
                        {
                            // With 含税标志 "1", 金额 includes tax, so the net amount is taken out
                            // first: for 金额 113 and 税率 0.13, 113 / 1.13 × 0.13 gives 13.00.
                            if (se != Convert.ToDouble((sumJe / (1 + rate) * rate).ToString("f2")))
                            {
                                errMessage += "第" + hang + "行：税额错误!" + se + "," + (sumJe / (1 + rate) * rate).ToString("f2") + "\r\n";
                            }
                        }
                    }
                    else
                    {
                        // The precision limit comes from FpKjConst; going over it is reported, but
                        // parsing still continues.
                        if (excelDataRow["单价"].ToString().Trim().DecimalLength() > FpKjConst.InportExcCheckDj_SpSl_Len)
                        {
                            errMessage += "第" + hang + "行：商品单价精度超过" + FpKjConst.InportExcCheckDj_SpSl_Len + "位!\r\n";
                        }
                        if (excelDataRow["数量"].ToString().Trim().DecimalLength() > FpKjConst.InportExcCheckDj_SpSl_Len)
                        {
                            errMessage += "第" + hang + "行：商品数量精度超过" + FpKjConst.InportExcCheckDj_SpSl_Len + "位!\r\n";
                        }
                        double dj = 0;
                        double sl1 = 0;
                        try
                        {
                            dj = Convert.ToDouble(excelDataRow["单价"].ToString().Trim());
                            sl1 = Convert.ToDouble(excelDataRow["数量"].ToString().Trim());
                        }
                        catch (Exception)
                        {
                            return errMessage += "第" + hang + "行：商品数量或单价输入类型错误!\r\n";
                        }
                        // 单价 × 数量, rounded to two decimals, must equal 金额; for example 2.5 × 4
                        // gives "10.00", which matches a 金额 of 10.
                        if (sumJe != Convert.ToDouble((dj * sl1).ToString("f2")))
                        {
                            errMessage += "第" + hang + "行：商品单价乘数量与商品金额不等\r\n";
                        }

                        // Here the tax is recomputed from 单价 × 数量 rather than from 金额, so a 金额
                        // mismatch does not change the outcome of this comparison.
                        if (hsbz == "0")
                        {
                            if (se != Convert.ToDouble((dj * sl1 * rate).ToString("f2")))
                            {
                                errMessage += "第" + hang + "行：税额错误" + se + "," + (dj * sl1 * rate).ToString("f2") + "\r\n";
                            }
                        }
                        else
                        {
                            if (se != Convert.ToDouble((dj * sl1 / (1 + rate) * rate).ToString("f2")))
                            {
                                errMessage += "第" + hang + "行：税额错误!" + se + "," + (dj * sl1 / (1 + rate) * rate).ToString("f2") + "\r\n";
                            }
                        }
                    }


                    // Only rows that finish every check without continue or return reach this
                    // increment.
                    hang++;
                }
                #endregion
            }

            // An empty result means every row passed.
            return errMessage;
        }

        /// <summary>
        /// 得到发票导入模板列陈
        /// </summary>
        private static List<string> GetKpExcleColumns()
        {
            // 开票人 and 备注 are not in this list, so tables without them pass the column check;
            // LoadExcle treats those two columns as optional.
            List<string> clos = new List<string>();
            clos.Add("单据号");

            clos.Add("发票类型代码");

            clos.Add("购方名称");

            clos.Add("购方税号");

            clos.Add("购方地址电话");
            clos.Add("购方银行帐号");
            clos.Add("复核人");
            clos.Add("收款人");
            clos.Add("货物名称");
            clos.Add("计量单位");
            clos.Add("规格");
            clos.Add("数量");
            clos.Add("金额");
            clos.Add("税率");
            clos.Add("商品税目");
            clos.Add("折扣金额");
            clos.Add("税额");
            clos.Add("折扣税额");
            clos.Add("单价");
            clos.Add("含税标志");
            clos.Add("商品编码");
            clos.Add("纳税人自行编码");
            clos.Add("使用优惠政策标识");
            clos.Add("零税率标识");
            clos.Add("增值税特殊管理");
            clos.Add("购买方手机号码");
            clos.Add("购买方电子邮箱");
            clos.Add("购买方微信帐号");
            return clos;
        }

    }
}
