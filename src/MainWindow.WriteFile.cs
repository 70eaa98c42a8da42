/*
 * Saves the beam input held in the window's fields to a text file. The file has one header line of
 * '#'-terminated values and, where a table exists, further lines of three '#'-terminated values
 * each. WriteInputToFile chooses one of eight header layouts from three settings: the section
 * source (RSection1), the loading mode (RLoad1, 'mv' or 'load') and, for user-defined sections,
 * the template (tpl_H). Every layout ends with the CLength selection and the seven Project
 * entries. The whole text is built in memory and then written in one call, replacing any file
 * already at the path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using System.Drawing;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.IO;
using Microsoft.Reporting.WinForms;
using Point = System.Windows.Point;
using System.Xaml;
using System.Net.NetworkInformation;

#region writefile
namespace Cellular_Beam
{
    /// Interaction logic for MainWindow.xaml
    public partial class MainWindow : Window
    {

		/// <summary>
		/// The field order in each branch is the file format, so any reader of these files must
		/// split on '#' and expect exactly this sequence. The branches differ only in the section
		/// block, the load block and which table, if any, follows the header.
		/// </summary>
		private void WriteInputToFile(string path)
		{
			// Only the first entry is tested. When it is null, every entry is set to empty, so the
			// seven Project[i].ToString() calls below have strings to call on instead of null
			// references.
			if (Project[0] == null)
				for (int i = 0; i < Project.Length; ++i)
					Project[i] = "";
			// Every branch below replaces this with a header, so the writer never receives an
			// empty text.
			String text = "";
			// RSection1 chooses the section source: "advisor" rows hold only the computed section
			// values, while "userdefine" rows also carry the template tag, its value, the four
			// opening entries (userD0Ratio to userSmm) and their four flags (byD0Ratio to bySmm)
			// before those same values.
			if (RSection1.IsChecked == true)
			{
				// In the 'mv' layout the CLength index comes directly after the tag, followed by
				// KDB and ch_mv. In the 'load' layout the CLength index sits last, just before the
				// Project entries.
				if (RLoad1.IsChecked == true)
				{
					// With KDB equal to zero no XSDB rows are written. The header then ends with
					// its final '#' and no newline, and WriteLine supplies the only line break.
					if (KDB == 0)
						text = typeanalysis.ToString() + "#" + lm.ToString() + "#" +
							steelgrade.ToString() +
									"#advisor#" + dmm + "#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" +
									rxcm + "#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
									weight + "#" + d0mm + "#" +
									smm + "#" + ratiod0dmm + "#" + ratiosd0 + "#mv#" + CLength.SelectedIndex.ToString() +
									"#" + KDB.ToString() + "#" + ch_mv.ToString() + "#" +
									Project[0].ToString() + "#" + Project[1].ToString() + "#" +
									Project[2].ToString() + "#" + Project[3].ToString() + "#" +
									Project[4].ToString() + "#" + Project[5].ToString() + "#" +
									Project[6].ToString() + "#";
					else
					{
						// Same header as the KDB == 0 case, but it ends in a newline so the XSDB
						// rows start on lines of their own.
						text = typeanalysis.ToString() + "#" + lm.ToString() + "#" +
							steelgrade.ToString() +
									"#advisor#" + dmm + "#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" +
									rxcm + "#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
									weight + "#" + d0mm + "#" +
									smm + "#" + ratiod0dmm + "#" + ratiosd0 + "#mv#" + CLength.SelectedIndex.ToString() +
									"#" + KDB.ToString() + "#" + ch_mv.ToString() + "#" +
									Project[0].ToString() + "#" + Project[1].ToString() + "#" +
									Project[2].ToString() + "#" + Project[3].ToString() + "#" +
									Project[4].ToString() + "#" + Project[5].ToString() + "#" +
									Project[6].ToString() + "#\n";
						// The bound is inclusive, so KDB + 1 rows are written: KDB = 2 writes rows
						// 0, 1 and 2. A reader must therefore read one more row than the KDB value
						// stored in the header. A negative KDB writes no rows but keeps the
						// header's newline.
						for (int i = 0; i <= KDB; ++i)
						{
							// Each row holds the three XSDB columns, each followed by '#', then a
							// newline. A row with 1, 2 and 3 gives "1#2#3#".
							text = text + XSDB[i, 0].ToString() + "#";
							text = text + XSDB[i, 1].ToString() + "#";
							text = text + XSDB[i, 2].ToString() + "#";
							text += "\n";
						}
					}
				}
				else
				{
					// In the 'load' layout, k both decides whether a table follows and is stored
					// in the header between llw and FactorDL.
					if (k == 0)
						text = typeanalysis.ToString() + "#" + lm.ToString() + "#" +
							steelgrade.ToString() +
									"#advisor#" + dmm + "#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" +
									rxcm + "#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
									weight + "#" + d0mm + "#" +
									smm + "#" + ratiod0dmm + "#" + ratiosd0 + "#load#" + dlw.ToString() + "#" + llw.ToString() +
									"#" + k.ToString() + "#" + FactorDL.ToString() + "#" + FactorLL.ToString() +
									"#" + AllowableInDLLL.ToString() + "#" + AllowableInLL.ToString() +
									"#" + CLength.SelectedIndex.ToString() +
									"#" + Project[0].ToString() + "#" + Project[1].ToString() + "#" +
									Project[2].ToString() + "#" + Project[3].ToString() + "#" +
									Project[4].ToString() + "#" + Project[5].ToString() + "#" +
									Project[6].ToString() + "#";
					else
					{
						// Identical to the k == 0 header apart from the closing newline that
						// separates it from the XLDb rows.
						text = typeanalysis.ToString() + "#" + lm.ToString() + "#" +
							steelgrade.ToString() +
									"#advisor#" + dmm + "#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" +
									rxcm + "#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
									weight + "#" + d0mm + "#" +
									smm + "#" + ratiod0dmm + "#" + ratiosd0 + "#load#" + dlw.ToString() + "#" + llw.ToString() +
									"#" + k.ToString() + "#" + FactorDL.ToString() + "#" + FactorLL.ToString() +
									"#" + AllowableInDLLL.ToString() + "#" + AllowableInLL.ToString() +
									"#" + CLength.SelectedIndex.ToString() +
									"#" + Project[0].ToString() + "#" + Project[1].ToString() + "#" +
									Project[2].ToString() + "#" + Project[3].ToString() + "#" +
									Project[4].ToString() + "#" + Project[5].ToString() + "#" +
									Project[6].ToString() + "#\n";
						// This loop stops before k, so exactly k rows are written: k = 2 writes
						// rows 0 and 1, matching the k stored in the header.
						for (int i = 0; i < k; ++i)
						{
							// Same three-column row shape as the XSDB rows, but taken from XLDb.
							text = text + XLDb[i, 0].ToString() + "#";
							text = text + XLDb[i, 1].ToString() + "#";
							text = text + XLDb[i, 2].ToString() + "#";
							text += "\n";
						}
					}
				}
			}
			else
			{
				// The user-defined branches repeat the four advisor layouts. Each header inserts
				// the template tag, its value and the eight opening fields after the steel grade.
				if (RLoad1.IsChecked == true)
				{
					// A tpl_H of 1 writes the 'tpl_H' tag with vdb. Any other value writes 'tpl_I'
					// with vdbI, so the stored template value always pairs with the tag beside it.
					if (tpl_H == 1)
					{
						// Matches the advisor 'mv' header for KDB == 0 except for the inserted
						// template block.
						if (KDB == 0)
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_H#" + vdb + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#mv#" + CLength.SelectedIndex.ToString() + "#" + KDB.ToString() + "#" + ch_mv.ToString() + "#" +
							Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#";
						else
						{
							// Header for a nonzero KDB. Its trailing newline opens the XSDB table.
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_H#" + vdb + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#mv#" + CLength.SelectedIndex.ToString() + "#" + KDB.ToString() + "#" + ch_mv.ToString() + "#" +
							Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#\n";
							// Same inclusive bound as in the advisor branch, so KDB + 1 rows
							// follow here too.
							for (int i = 0; i <= KDB; ++i)
							{
								text = text + XSDB[i, 0].ToString() + "#";
								text = text + XSDB[i, 1].ToString() + "#";
								text = text + XSDB[i, 2].ToString() + "#";
								text += "\n";
							}
						}
					}
					else
					{
						// The tpl_I form of the header differs from the tpl_H form only in its tag
						// and in taking vdbI instead of vdb.
						if (KDB == 0)
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_I#" + vdbI + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#mv#" + CLength.SelectedIndex.ToString() + "#" + KDB.ToString() + "#" + ch_mv.ToString() + "#" +
							Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#";
						else
						{
							// tpl_I header for a nonzero KDB, ending in the newline that precedes
							// the XSDB rows.
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_I#" + vdbI + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#mv#" + CLength.SelectedIndex.ToString() + "#" + KDB.ToString() + "#" + ch_mv.ToString() + "#" +
							Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#\n";
							// Writes KDB + 1 rows, as in the other 'mv' branches.
							for (int i = 0; i <= KDB; ++i)
							{
								text = text + XSDB[i, 0].ToString() + "#";
								text = text + XSDB[i, 1].ToString() + "#";
								text = text + XSDB[i, 2].ToString() + "#";
								text += "\n";
							}
						}
					}
				}
				else
				{
					// 'load' layouts for user-defined sections, split first by template and then
					// by whether k rows follow.
					if (tpl_H == 1)
					{
						// With k equal to zero the header is the whole text and carries no
						// trailing newline.
						if (k == 0)
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_H#" + vdb + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#load#" + dlw.ToString() + "#" + llw.ToString() +
							"#" + k.ToString() + "#" + FactorDL.ToString() + "#" + FactorLL.ToString() +
							"#" + AllowableInDLLL.ToString() + "#" + AllowableInLL.ToString() +
							"#" + CLength.SelectedIndex.ToString() +
							"#" + Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#";
						else
						{
							// The header for a nonzero k ends in a newline before the XLDb rows.
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_H#" + vdb + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#load#" + dlw.ToString() + "#" + llw.ToString() +
							"#" + k.ToString() + "#" + FactorDL.ToString() + "#" + FactorLL.ToString() +
							"#" + AllowableInDLLL.ToString() + "#" + AllowableInLL.ToString() +
							"#" + CLength.SelectedIndex.ToString() +
							"#" + Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#\n";
							// Writes exactly k rows, as in the advisor 'load' branch.
							for (int i = 0; i < k; ++i)
							{
								text = text + XLDb[i, 0].ToString() + "#";
								text = text + XLDb[i, 1].ToString() + "#";
								text = text + XLDb[i, 2].ToString() + "#";
								text += "\n";
							}
						}
					}
					else
					{
						// tpl_I 'load' header with no table: the 'tpl_I' tag and vdbI replace
						// 'tpl_H' and vdb.
						if (k == 0)
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_I#" + vdbI + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#load#" + dlw.ToString() + "#" + llw.ToString() +
							"#" + k.ToString() + "#" + FactorDL.ToString() + "#" + FactorLL.ToString() +
							"#" + AllowableInDLLL.ToString() + "#" + AllowableInLL.ToString() +
							"#" + CLength.SelectedIndex.ToString() +
							"#" + Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#";
						else
						{
							// tpl_I 'load' header followed by a table, so it ends in a newline.
							text = typeanalysis.ToString() + "#" + lm.ToString() +
							"#" + steelgrade.ToString() + "#userdefine#tpl_I#" + vdbI + "#" + userD0Ratio.ToString() +
							"#" + userSRatio.ToString() + "#" + userD0mm.ToString() + "#" +
							userSmm.ToString() + "#" + byD0Ratio.ToString() + "#" + byD0mm.ToString() +
							"#" + bySRatio.ToString() + "#" + bySmm.ToString() + "#" + dmm +
							"#" + bfmm + "#" + twmm + "#" + tfmm + "#" + rmm + "#" + rxcm +
							"#" + rycm + "#" + acm2 + "#" + ixcm4 + "#" + iycm4 + "#" +
							weight + "#" + d0mm + "#" + smm + "#" + ratiod0dmm + "#" + ratiosd0 +
							"#load#" + dlw.ToString() + "#" + llw.ToString() +
							"#" + k.ToString() + "#" + FactorDL.ToString() + "#" + FactorLL.ToString() +
							"#" + AllowableInDLLL.ToString() + "#" + AllowableInLL.ToString() +
							"#" + CLength.SelectedIndex.ToString() +
							"#" + Project[0].ToString() + "#" + Project[1].ToString() + "#" +
							Project[2].ToString() + "#" + Project[3].ToString() + "#" +
							Project[4].ToString() + "#" + Project[5].ToString() + "#" +
							Project[6].ToString() + "#\n";
							// Writes k rows from XLDb, rows 0 through k - 1.
							for (int i = 0; i < k; ++i)
							{
								text = text + XLDb[i, 0].ToString() + "#";
								text = text + XLDb[i, 1].ToString() + "#";
								text = text + XLDb[i, 2].ToString() + "#";
								text += "\n";
							}
						}
					}
				}
			}
			// The constructor creates the file, or truncates an existing one, at the path. A bad
			// or unwritable path throws here before anything is written.
			System.IO.StreamWriter myFile = new System.IO.StreamWriter(path);
			// WriteLine adds one line terminator after the text. A header without a table
			// therefore still ends in a line break, and a text with rows ends with an empty line.
			// Line breaks inside the text are a bare '\n', while the added terminator is the
			// platform newline.
			myFile.WriteLine(text);
			// Close flushes the buffered text to the file and releases it. Without this call the
			// text may never reach the file.
			myFile.Close();
		}
	}
}
#endregion
