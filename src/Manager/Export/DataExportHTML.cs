/*
 * Writes a collection of entries to one HTML file built from a template, plus a folder of JPEG
 * pictures beside it. export finds the template folder next to the running assembly and picks an
 * unused picture folder name. For each file ending in "template.html", it splits the text at
 * [mmb:ContentBegin] and [mmb:ContentEnd] into header, item row and footer. createFile repeats the
 * item row once per entry, fills its [mmb:...] tags with the entry's data escaped for HTML, and
 * then fills the count and category tags across the whole page. createImages saves each entry's
 * picture under the number used in that item's picture link.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

using System.Drawing.Imaging;
using System.Text;
using MediaBase.Data;
using MediaBase.Data.Structure;

namespace MediaBase.Manager.Export
{
    class DataExportHTML
    {
        /// <summary>
        /// Name of the picture folder relative to the output file. check_img_path may prefix
        /// underscores, and because the field is not reset, later exports on the same object start
        /// from the longer name.
        /// </summary>
        String IMG_SUB_DIR = "images";

        /// <summary>
        /// Replaces every occurrence of tag in content with the entry's value for key, after
        /// stripping tags and escaping the value for HTML.
        /// </summary>
        private String replaceTag(String tag, String key, String content, EntryBase entry)
        {
            // Summary and Notes are stored as RTF and go out as their plain text.
            String value = RemoveTags(entry.GetData(key));

            // The ampersand is escaped first so the entities added by the later replacements are
            // not escaped again. For example "<" ends as "&lt;", not "&amp;lt;".
            value = value.Replace("&", "&amp;");
            value = value.Replace("\"", "&quot;");
            value = value.Replace("<", "&lt;");
            value = value.Replace(">", "&gt;");
            // Runs after the ampersand step, so the added entity stays as written: "(c) 2001"
            // becomes "&copy; 2001".
            value = value.Replace("(c)", "&copy;");

            // Umlauts become named entities, for example "Köln" turns into "K&ouml;ln"; other
            // non-ASCII letters pass through as they are and rely on the file encoding.
            value = value.Replace("Ö", "&Ouml;");
            value = value.Replace("ö", "&ouml;");
            value = value.Replace("Ü", "&Uuml;");
            value = value.Replace("ü", "&uuml;");
            value = value.Replace("Ä", "&Auml;");
            value = value.Replace("ä", "&auml;");
            // Apostrophes are dropped, not escaped: "Don't" is written as "Dont".
            value = value.Replace("'", String.Empty);

            // Only the platform newline becomes a break tag; on Windows that is "\r\n", so a lone
            // "\n" stays as it is. Trim then strips outer whitespace but keeps any break tag.
            value = value.Replace(Environment.NewLine, "<br />");
			value = value.Trim();
			
            return content.Replace(tag, value);
        }
        private String replaceStaticContent(String content, SortableObservableCollection<EntryBase> Data)
        {
            // Runs on the whole assembled page, so these tags work in the header, the footer and
            // the item rows alike.
            content = content.Replace("[mmb:TotalCount]", Data.Count.ToString());
            if (Data.Count != 0)
            {
                // The category comes from the first entry alone; an empty collection writes "-".
                content = content.Replace("[mmb:Category]", Data.First().getCategory());
            }
            else
            {
                content = content.Replace("[mmb:Category]", "-");
            }
            return content;
        }
        private String replaceItemContent(String content, EntryBase entry, int i)
        {
            // Tags absent from the template are left as they are, and tags for fields the entry's
            // type lacks get whatever GetData returns for that key.
            content = replaceTag("[mmb:Title]", "Title", content, entry);
            content = replaceTag("[mmb:Genre]", "Genre", content, entry);
            content = replaceTag("[mmb:Year]", "Year", content, entry);
            content = replaceTag("[mmb:ReleaseDate]", "ReleaseDate", content, entry);
            content = replaceTag("[mmb:Format]", "Format", content, entry);
            content = replaceTag("[mmb:Country]", "Country", content, entry);
            content = replaceTag("[mmb:Version]", "Version", content, entry);
            content = replaceTag("[mmb:MediaCount]", "MediaCount", content, entry);
            content = replaceTag("[mmb:Language]", "Language", content, entry);
            content = replaceTag("[mmb:BuyDate]", "BuyDate", content, entry);
            content = replaceTag("[mmb:Price]", "Price", content, entry);
            content = replaceTag("[mmb:Position]", "Position", content, entry);
            content = replaceTag("[mmb:EAN]", "EAN", content, entry);
            content = replaceTag("[mmb:Borrower]", "Borrower", content, entry);
            content = replaceTag("[mmb:Summary]", "Summary", content, entry);
            content = replaceTag("[mmb:Notes]", "Notes", content, entry);
            content = replaceTag("[mmb:Seen]", "Seen", content, entry);
            content = replaceTag("[mmb:Rating]", "Rating", content, entry);
			content = replaceTag("[mmb:Author]", "Author", content, entry);
            content = replaceTag("[mmb:Publisher]", "Publisher", content, entry);
            content = replaceTag("[mmb:PageCount]", "PageCount", content, entry);
            content = replaceTag("[mmb:ISBN]", "ISBN", content, entry);
            content = replaceTag("[mmb:Director]", "Director", content, entry);
            content = replaceTag("[mmb:Studio]", "Studio", content, entry);
            content = replaceTag("[mmb:Actors]", "Actors", content, entry);
            content = replaceTag("[mmb:Regionalcode]", "RegionalCode", content, entry);
			content = replaceTag("[mmb:Indexed]", "Indexed", content, entry);
			content = replaceTag("[mmb:AspectRatio]", "AspectRatio", content, entry);
			content = replaceTag("[mmb:GovRating]", "GovRating", content, entry);
			content = replaceTag("[mmb:AudioFormat]", "Audioformats", content, entry);
			content = replaceTag("[mmb:Subtitles]", "Subtitles", content, entry);
			content = replaceTag("[mmb:Label]", "Label", content, entry);
			content = replaceTag("[mmb:Artist]", "Artist", content, entry);
			content = replaceTag("[mmb:Songlist]", "Songlist", content, entry);
			content = replaceTag("[mmb:Length]", "Length", content, entry);
			content = replaceTag("[mmb:Developer]", "Developer", content, entry);
			content = replaceTag("[mmb:Publisher]", "Publisher", content, entry);
			content = replaceTag("[mmb:ProductKey]", "ProductKey", content, entry);
            
            // The link uses forward slashes and the same folder name and index as createImages, so
            // entry 3 links to "./images/3.jpg".
            String imgFilePath = "./" + IMG_SUB_DIR + "/" + i + ".jpg";
            content = content.Replace("[mmb:Picture]", imgFilePath);

            return content;
        }
        public String RemoveTags(String rtfText)
        {
            return new DataExportText().RemoveTags(rtfText);
        }
        private void createFile(String filename, String header, String itemscontext, String footer, SortableObservableCollection<EntryBase> Data)
        {

            String output = String.Empty;
            output += header;
            // Each entry gets its own copy of the item row, filled using its index i.
            for (int i = 0; i < Data.Count; i++)
            {
                output += replaceItemContent(itemscontext, Data[i], i);
            }
            output += footer;

            output = replaceStaticContent(output, Data);

            // Written as ISO-8859-2, the same encoding the template is read with; append is false,
            // so an existing file is overwritten.
            Encoding enc = Encoding.GetEncoding("iso-8859-2");
            StreamWriter sw = new StreamWriter(filename, false, enc);
            sw.Write(output);
            sw.Close();
        }
        private void createImages(String path, SortableObservableCollection<EntryBase> Data)
        {
            path += @"\" + IMG_SUB_DIR;

            // An existing folder stops the picture export with a message box, and no pictures are
            // written; check_img_path normally picks a free name before this point.
            if (Directory.Exists(path))
            {
                System.Windows.Forms.MessageBox.Show("Could not create directory:" + Environment.NewLine + path);
                return;
            }
            Directory.CreateDirectory(path);

            for (int i = 0; i < Data.Count; i++)
            {
                String tmpPath = path + @"\" + i + ".jpg";
                // The converted image is disposed once it has been saved.
                using (var img = Data[i].GetConverted_SmallImgJPG())
                {
                    img.Save(tmpPath, ImageFormat.Jpeg);
                }
            }
        }
        private void check_img_path(String filepath)
        {
            // Adds one underscore for each existing folder: with "images" and "_images" both
            // present, the name becomes "__images".
            while (Directory.Exists(filepath + @"\" + IMG_SUB_DIR))
            {
                IMG_SUB_DIR = "_" + IMG_SUB_DIR;
            }
        }
        public void export(String filename, String template, SortableObservableCollection<EntryBase> Data)
        {
            // The directory of the output file, cut at its last backslash; a filename with no
            // backslash makes Substring throw.
            String path = filename.Substring(0, filename.LastIndexOf(@"\"));
            check_img_path(path);

            // Templates are looked up in Templates\<template> next to the assembly file, not in
            // the working directory.
            String executingPath = Assembly.GetExecutingAssembly().Location;
            executingPath = executingPath.Substring(0, executingPath.LastIndexOf(@"\"));
            String dirpath = executingPath + @"\Templates\" + template;

            DirectoryInfo info = new DirectoryInfo(dirpath);
            FileInfo[] results = info.GetFiles();

            foreach (FileInfo fi in results)
            {
                if (fi.FullName.EndsWith("template.html"))
                {
                    Encoding enc = Encoding.GetEncoding("iso-8859-2");
                    StreamReader sr = new StreamReader(fi.FullName, enc);
                    String content = sr.ReadToEnd();
                    sr.Close();
                    String beginTemplateItem = "[mmb:ContentBegin]";
                    String endTemplateItem = "[mmb:ContentEnd]";
                    String htmlHeader = String.Empty;
                    String htmlFooter = String.Empty;
                    String htmlItemRow = String.Empty;

                    // If either marker is missing, IndexOf returns -1 and Substring throws. The
                    // text between the markers is the item row that is repeated for each entry.
                    htmlHeader = content.Substring(0, content.IndexOf(beginTemplateItem));
                    content = content.Substring(content.IndexOf(beginTemplateItem) + beginTemplateItem.Length);
                    htmlItemRow = content.Substring(0, content.IndexOf(endTemplateItem));
                    content = content.Substring(content.IndexOf(endTemplateItem) + endTemplateItem.Length);
                    htmlFooter = content;

                    // The page is written before the pictures, and both use the folder name chosen
                    // by check_img_path.
                    createFile(filename, htmlHeader, htmlItemRow, htmlFooter, Data);
                    createImages(path, Data);
                }
            }
        }
    }
}
