// Stand-in for Aspose.Cells (Workbook, Worksheets, Cells, Cell), which needs a paid licence: the
// members the plug-in calls hand on to NPOI's .xls (HSSF) support.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly HSSFWorkbook m_book;

        /// <summary>
        /// This stub reads the file only as a binary .xls workbook through NPOI's HSSFWorkbook,
        /// whereas Aspose.Cells's Workbook(string) also opens other formats such as .xlsx.
        /// </summary>
        public Workbook(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                m_book = new HSSFWorkbook(fs);
            }
            Worksheets = new WorksheetCollection(m_book);
        }

        public WorksheetCollection Worksheets { get; private set; }

        /// <summary>
        /// The stub always writes the .xls binary format whatever the extension, while Aspose.Cells
        /// picks the save format from the file name's extension.
        /// </summary>
        public void Save(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                m_book.Write(fs);
            }
        }
    }

    public class WorksheetCollection
    {
        private readonly IWorkbook m_book;

        internal WorksheetCollection(IWorkbook book)
        {
            m_book = book;
        }

        /// <summary>The sheet of that name, or null.</summary>
        public Worksheet this[string name]
        {
            get
            {
                ISheet sheet = m_book.GetSheet(name);
                return sheet == null ? null : new Worksheet(sheet);
            }
        }
    }

    public class Worksheet
    {
        internal Worksheet(ISheet sheet)
        {
            Cells = new Cells(sheet);
        }

        public Cells Cells { get; private set; }
    }

    public class Cells
    {
        private readonly ISheet m_sheet;

        internal Cells(ISheet sheet)
        {
            m_sheet = sheet;
        }

        /// <summary>The cell at an A1-style name such as "C3".</summary>
        public Cell this[string cellName]
        {
            get
            {
                CellReference r = new CellReference(cellName);
                IRow row = m_sheet.GetRow(r.Row) ?? m_sheet.CreateRow(r.Row);
                return new Cell(row.GetCell(r.Col) ?? row.CreateCell(r.Col));
            }
        }

        /// <summary>Inserts an empty row at the 0-based index, moving that row and those below down.</summary>
        public void InsertRow(int rowIndex)
        {
            if (rowIndex <= m_sheet.LastRowNum)
            {
                m_sheet.ShiftRows(rowIndex, m_sheet.LastRowNum, 1);
            }
            m_sheet.CreateRow(rowIndex);
        }
    }

    public class Cell
    {
        private readonly ICell m_cell;

        internal Cell(ICell cell)
        {
            m_cell = cell;
        }

        public void PutValue(object value)
        {
            if (value == null)
            {
                m_cell.SetBlank();
            }
            else if (value is string)
            {
                m_cell.SetCellValue((string)value);
            }
            else if (value is bool)
            {
                m_cell.SetCellValue((bool)value);
            }
            else if (value is DateTime)
            {
                m_cell.SetCellValue((DateTime)value);
                if (m_cell.CellStyle.DataFormat == 0)
                {
                    // A date in a General cell would show as a serial number.
                    ICellStyle style = m_cell.Sheet.Workbook.CreateCellStyle();
                    style.CloneStyleFrom(m_cell.CellStyle);
                    style.DataFormat = HSSFDataFormat.GetBuiltinFormat("m/d/yy");
                    m_cell.CellStyle = style;
                }
            }
            else
            {
                m_cell.SetCellValue(Convert.ToDouble(value));
            }
        }
    }
}
