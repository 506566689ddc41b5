/*
 * Shows the listeners passed in through Listeners in a preview grid, where the user can tick rows,
 * exclude them, and confirm the rest for import. The caller sets Listeners and shows the form.
 * After OK it reads Listeners back as the remaining entries in full-name order; after Cancel the
 * field is left as it was. On load the nested ListenersCache sorts the entries, and the grid runs
 * in virtual mode: OnCellValueNeeded fills cells from the cache and grows the row count in blocks
 * as rows near the end are requested. Selection flags live in the cache, keyed by listener id.
 * Each handler detaches OnCellValueNeeded while it changes the cache and reattaches it afterward.
 */
using Weldavex.Common.Services;
using Weldavex.Domain;
using Serilog;
using System.Collections.Immutable;

using Button        = System.Windows.Forms.Button;
using CheckBox      = System.Windows.Forms.CheckBox;
using Control       = System.Windows.Forms.Control;
using Form          = System.Windows.Forms.Form;
using DialogResult  = System.Windows.Forms.DialogResult;
using FormWindowState = System.Windows.Forms.FormWindowState;
using FormStartPosition = System.Windows.Forms.FormStartPosition;
using DataGridView  = System.Windows.Forms.DataGridView;
using DataGridViewSelectionMode = System.Windows.Forms.DataGridViewSelectionMode;
using DataGridViewBand = System.Windows.Forms.DataGridViewBand;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using DataGridViewEditMode = System.Windows.Forms.DataGridViewEditMode;
using DataGridViewTriState = System.Windows.Forms.DataGridViewTriState;
using DataGridViewHeaderBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewCellValueEventArgs = System.Windows.Forms.DataGridViewCellValueEventArgs;
using DataGridViewAutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode;
using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using DataGridViewCellEventHandler = System.Windows.Forms.DataGridViewCellEventHandler;
using DataGridViewCheckBoxCell = System.Windows.Forms.DataGridViewCheckBoxCell;
using DataGridViewCheckBoxColumn = System.Windows.Forms.DataGridViewCheckBoxColumn;
using DataGridViewCellValueEventHandler = System.Windows.Forms.DataGridViewCellValueEventHandler;
using DataGridViewColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewCellCollection = System.Windows.Forms.DataGridViewCellCollection;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewAutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode;
using DataGridViewColumnSortMode = System.Windows.Forms.DataGridViewColumnSortMode;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewTextBoxCell = System.Windows.Forms.DataGridViewTextBoxCell;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;
using EventArgs     = System.EventArgs;
using EventHandler  = System.EventHandler;
using AnchorStyles  = System.Windows.Forms.AnchorStyles;
using Guid          = System.Guid;
using Dictionary    = System.Collections.Generic.Dictionary<System.Guid, string>;

namespace Weldavex.Win.Forms;

public class ImportPreviewForm : Form {

	private readonly IListenerService _listenerService;
	/// <summary>
	/// Holds the sorted working copy of the listeners plus the selection flags; every grid cell and
	/// every handler reads it.
	/// </summary>
	private readonly ListenersCache   _listenersCache = new();

	/// <summary>
	/// Id-to-name lookups for the coded columns; ToDictionary throws when the form is constructed
	/// if a list repeats an id.
	/// </summary>
	private Dictionary _category      = Constants.CategoryList.ToDictionary(i => i.Id, i => i.Name);
	private Dictionary _ownership     = Constants.OwnershipList.ToDictionary(i => i.Id, i => i.Name);
	private Dictionary _activity      = Constants.ActivityList.ToDictionary(i => i.Id, i => i.Name);
	private Dictionary _location      = Constants.LocationList.ToDictionary(i => i.Id, i => i.Name);
	/// <summary>
	/// Keyed by the program's integer Code rather than a Guid, unlike the other lookups.
	/// </summary>
	private Dictionary<int, string> _program = Constants.ProgramList.ToDictionary(i => i.Code, i => i.Name);
	private Dictionary _educationForm = Constants.EducationFormList.ToDictionary(i => i.Id, i => i.Name);
	private Dictionary _duration      = Constants.DurationList.ToDictionary(i => i.Id, i => i.Name);

	/// <summary>
	/// Input and output of the dialog: it is read on load and replaced with the remaining entries
	/// only in OnOK.
	/// </summary>
	public IEnumerable<Listener> Listeners = Array.Empty<Listener>();

	private System.ComponentModel.IContainer? components = null;
	private Button btnOK;
	private Button btnCancel;
	private DataGridView dataGridViewListener;
	private Button btnRemove;
	private System.Windows.Forms.Label label1;
	private DataGridViewCheckBoxColumn ColumnSelector;
	private DataGridViewTextBoxColumn ColumnLastName;
	private DataGridViewTextBoxColumn ColumnFirstName;
	private DataGridViewTextBoxColumn ColumnMiddleName;
	private DataGridViewTextBoxColumn ColumnSnils;
	private DataGridViewTextBoxColumn ColumnPosition;
	private DataGridViewTextBoxColumn ColumnCategory;
	private DataGridViewTextBoxColumn ColumnEmployerName;
	private DataGridViewTextBoxColumn ColumnEmployerInn;
	private DataGridViewTextBoxColumn ColumnEmployerOwnership;
	private DataGridViewTextBoxColumn ColumnEmployerActivity;
	private DataGridViewTextBoxColumn ColumnEmployerLocation;
	private DataGridViewTextBoxColumn ColumnAttestationDate;
	private DataGridViewTextBoxColumn ColumnEducationResult;
	private DataGridViewTextBoxColumn ColumnProtocolNumber;
	private DataGridViewTextBoxColumn ColumnProgramName;
	private DataGridViewTextBoxColumn ColumnEducationForm;
	private DataGridViewTextBoxColumn ColumnDuration;
	private CheckBox cbSelectAll;
	private System.Windows.Forms.Label ctlCount;

	public ImportPreviewForm(IListenerService listenerService) {
		InitializeComponent();
		_listenerService = listenerService;
	}

	private void OnLoad(object? sender, EventArgs e) {
		try {
			Log.Information("ImportPreviewForm.OnLoad start");
			// Subscribing an empty handler stops the grid from showing its default error dialog,
			// so cell data errors are silently ignored.
			dataGridViewListener.DataError += (s, a) => {
			};
			ShowListeners();
			Log.Information("ImportPreviewForm.OnLoad end");
		} catch(Exception ex) {
			App.Helper.ShowErrorMessageBox(ex);
		}
	}

	private void ShowListeners() {

		// Detached while the cache and the row set are replaced, so no value requests run against
		// a half-rebuilt cache.
		dataGridViewListener.CellValueNeeded -= OnCellValueNeeded;

		_listenersCache.Init(Listeners, _listenerService);
		// Only draws the ascending glyph; the order itself comes from Init sorting by full name,
		// and the column's Programmatic sort mode means the grid does not sort by itself.
		ColumnLastName.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;

		var rowList = new List<DataGridViewRow>();
		// Builds real rows only for the first block (at most InitSize, 100); OnCellValueNeeded
		// extends the row count later. The cell order here must match the Column enum and the
		// column order in InitializeComponent.
		foreach(var listener in _listenersCache.InitItems) {
			var newRow = new DataGridViewRow();
			DataGridViewCell[] dataCells = {
				new DataGridViewCheckBoxCell { Value = false },
				new DataGridViewTextBoxCell  { Value = listener.Lastname },
				new DataGridViewTextBoxCell  { Value = listener.Firstname },
				new DataGridViewTextBoxCell  { Value = listener.Middlename },
				new DataGridViewTextBoxCell  { Value = listener.Position },
				new DataGridViewTextBoxCell  { Value = GetCategory(listener) },
				new DataGridViewTextBoxCell  { Value = listener.Employer.Name },
				new DataGridViewTextBoxCell  { Value = listener.Employer.Inn },
				new DataGridViewTextBoxCell  { Value = GetOwnership(listener) },
				new DataGridViewTextBoxCell  { Value = GetActivity(listener) },
				new DataGridViewTextBoxCell  { Value = GetLocation(listener) },
				new DataGridViewTextBoxCell  { Value = GetAttestationDate(listener) },
				new DataGridViewTextBoxCell  { Value = GetAttestationResult(listener) },
				new DataGridViewTextBoxCell  { Value = listener.Education.ProtocolNumber },
				new DataGridViewTextBoxCell  { Value = GetProgramName(listener) },
				new DataGridViewTextBoxCell  { Value = GetEducationForm(listener) },
				new DataGridViewTextBoxCell  { Value = GetDuration(listener) },
				new DataGridViewTextBoxCell  { Value = listener.Snils },
			};
			newRow.Cells.AddRange(dataCells);
			rowList.Add(newRow);
		}

		dataGridViewListener.Rows.Clear();
		dataGridViewListener.Rows.AddRange(rowList.ToArray());
		// Shows the full cache count, which can exceed the number of rows created so far.
		ctlCount.Text = $"Всего: {_listenersCache.Count}";
		btnOK.Enabled = _listenersCache.Count > 0;

		dataGridViewListener.CellValueNeeded += OnCellValueNeeded;
		// Repaints the visible area so the cells are fetched again through the reattached handler.
		dataGridViewListener.Invalidate(dataGridViewListener.DisplayRectangle);
	}

	private string GetDuration(Listener listener) {
		try {
			// An empty program list gives an empty string. A null Education or Programs makes the
			// comparison false and falls through to the join, which throws and is caught, so that
			// case is also empty. Otherwise programs are joined one per line in Code order, and
			// entries whose lookup failed are skipped.
			return listener?.Education?.Programs?.Any() == false ? string.Empty : string.Join(Environment.NewLine, listener.Education.Programs.OrderBy(i => i.Code).Select(GetDuration).Where(NotEmpty));
		} catch {
			return string.Empty;
		}
	}

	private string GetEducationForm(Listener listener) {
		try {
			return listener?.Education?.Programs?.Any() == false ? string.Empty : string.Join(Environment.NewLine, listener.Education.Programs.OrderBy(i => i.Code).Select(GetEducationForm).Where(NotEmpty));
		} catch {
			return string.Empty;
		}
	}

	private string GetProgramName(Listener listener) {
		try {
			return listener?.Education?.Programs?.Any() == false ? string.Empty : string.Join(Environment.NewLine, listener.Education.Programs.OrderBy(i => i.Code).Select(GetProgram).Where(NotEmpty));
		} catch {
			return string.Empty;
		}
	}

	private string GetAttestationResult(Listener listener) {
		try {
			// Maps the completion flag to the satisfactory or unsatisfactory label; a missing
			// Education is caught and gives an empty cell.
			return listener.Education.Completed ? "Удовлетворительно" : "Неудовлетворительно";
		} catch {
			return string.Empty;
		}
	}

	private string GetAttestationDate(Listener listener) {
		try {
			// DateTime.MinValue stands for no date and gives an empty cell; other dates are
			// written as two-digit day, two-digit month and four-digit year separated by dots.
			return listener.Education.AttestationDate == DateTime.MinValue ? string.Empty : listener.Education.AttestationDate.ToString("dd.MM.yyyy");
		} catch {
			return string.Empty;
		}
	}

	private string GetLocation(Listener listener) {
		try {
			// Guid.Empty gives an empty cell. An id missing from the lookup makes the indexer
			// throw, and the catch turns that into an empty cell too. The same pattern is used for
			// activity, ownership and category.
			return listener.Employer.Location == Guid.Empty ? string.Empty : _location[listener.Employer.Location];
		} catch {
			return string.Empty;
		}
	}

	private string GetActivity(Listener listener) {
		try {
			return listener.Employer.Activity == Guid.Empty ? string.Empty : _activity[listener.Employer.Activity];
		} catch {
			return string.Empty;
		}
	}

	private string GetOwnership(Listener listener) {
		try {
			return listener.Employer.Ownership == Guid.Empty ? string.Empty : _ownership[listener.Employer.Ownership];
		} catch {
			return string.Empty;
		}
	}

	private string GetCategory(Listener listener) {
		try {
			return listener.Category == Guid.Empty ? string.Empty : _category[listener.Category];
		} catch {
			return string.Empty;
		}
	}

	/// <summary>
	/// The column index is cast to Column, so the enum order must stay equal to the grid's column
	/// order. Any exception, such as a row index not in the cache, is swallowed and leaves e.Value
	/// unset.
	/// </summary>
	private void OnCellValueNeeded(object? sender, DataGridViewCellValueEventArgs e) {
		try {
			var listener = _listenersCache[e.RowIndex];
			switch((Column)e.ColumnIndex) {
				case Column.Selector: {
					var currentRow = dataGridViewListener.Rows[e.RowIndex];
					var currentRowCount = dataGridViewListener.RowCount;
					// Grows the virtual row count whenever the grid asks for a row within PageSize
					// (50) of the last one. Example with 230 entries and 100 rows: a request for
					// row 60 leaves a gap of 40, so the count becomes 150; later it becomes 200,
					// and then 250 capped to 230.
					if(currentRowCount < _listenersCache.Count && currentRowCount - e.RowIndex < ListenersCache.PageSize) {
						currentRowCount += ListenersCache.PageSize; // Size of the additional block
						if(currentRowCount > _listenersCache.Count) {
							currentRowCount = _listenersCache.Count;
						}
						dataGridViewListener.RowCount = currentRowCount;
					}

					// The check box state comes from the cache, so it follows the listener's id
					// rather than the row position after removals.
					e.Value = _listenersCache.IsSelected(listener.Id);
				}
					break;
				case Column.LastName: e.Value = listener.Lastname; break;
				case Column.FirstName: e.Value = listener.Firstname; break;
				case Column.MiddleName: e.Value = listener.Middlename; break;
				case Column.Position: e.Value = listener.Position; break;
				case Column.Category: e.Value = GetCategory(listener); break;
				case Column.EmployerName: e.Value = listener.Employer.Name; break;
				case Column.EmployerInn: e.Value = listener.Employer.Inn; break;
				case Column.Ownership: e.Value = GetOwnership(listener); break;
				case Column.Activity: e.Value = GetActivity(listener); break;
				case Column.Location: e.Value = GetLocation(listener); break;
				case Column.AttestationDate: e.Value = GetAttestationDate(listener); break;
				case Column.AttestationResult: e.Value = GetAttestationResult(listener); break;
				case Column.ProtocolNumber: e.Value = listener.Education.ProtocolNumber; break;
				case Column.ProgramName: e.Value = GetProgramName(listener); break;
				case Column.EducationForm: e.Value = GetEducationForm(listener); break;
				case Column.Duration: e.Value = GetDuration(listener); break;
				case Column.Snils: e.Value = listener.Snils; break;
			}
		} catch(Exception) {
		}
	}

	private bool NotEmpty(string value) => !string.IsNullOrEmpty(value);

	private string GetProgram(ListenerProgram program) {
		try {
			// Codes of zero or below give the bare name; positive codes are prefixed, e.g. code 3
			// gives "3. " followed by the name. A missing code throws and becomes an empty string,
			// which NotEmpty then drops.
			return program.Code <= 0 ? _program[program.Code] ?? "" : $"{program.Code}. {_program[program.Code]}";
		} catch {
			return string.Empty;
		}
	}

	private string GetEducationForm(ListenerProgram program) {
		try {
			// Uses the same code prefix as the program name, so each line lines up with its
			// program across the three program columns.
			return program.Code <= 0 ? _educationForm[program.EducationForm] ?? "" : $"{program.Code}. {_educationForm[program.EducationForm]}";
		} catch {
			return string.Empty;
		}
	}

	private string GetDuration(ListenerProgram program) {
		try {
			return program.Code <= 0 ? _duration[program.Duration] ?? "" : $"{program.Code}. {_duration[program.Duration]}";
		} catch {
			return string.Empty;
		}
	}

	private void OnCancel(object? sender, EventArgs e) {
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void OnOK(object? sender, EventArgs e) {
		// Hands back the cache's sorted list minus excluded entries, not the original input
		// sequence.
		Listeners = _listenersCache.Items;
		DialogResult = DialogResult.OK;
		Close();
	}

	private void OnRemove(object? sender, EventArgs e) {
		try {
			Log.Information("ImportPreviewForm.OnRemove");
			dataGridViewListener.CellValueNeeded -= OnCellValueNeeded;
			// ToArray materialises the lazy GetSelected before RemoveFromCache edits the flags
			// dictionary, which cannot be modified while it is being enumerated.
			var selected = _listenersCache.GetSelected().ToArray();
			_listenersCache.RemoveFromCache(selected);
			btnOK.Enabled = _listenersCache.Count > 0;
			// Shrinks the virtual row count by the number removed, never below zero (e.g. 150 rows
			// and 3 removed gives 147). The remaining rows shift up and re-read their values
			// through the rebuilt index lookup.
			dataGridViewListener.RowCount -= Math.Min(selected.Count(), dataGridViewListener.RowCount);
		} catch(Exception ex) {
			Log.Error(ex, "error");
			App.Helper.ShowErrorMessageBox(ex);
		} finally {
			ctlCount.Text = $"Всего: {_listenersCache.Count}";
			dataGridViewListener.CellValueNeeded += OnCellValueNeeded;
			dataGridViewListener.Invalidate(dataGridViewListener.DisplayRectangle);
		}
	}

	private void OnCellClick(object? sender, DataGridViewCellEventArgs e) {
		try {
			Log.Information("ImportPreviewForm.OnCellClick");
			dataGridViewListener.CellValueNeeded -= OnCellValueNeeded;

			// Returning here still reattaches the handler through the finally block.
			if(e.ColumnIndex != (int)Column.Selector) {
				return;
			}

			// A click on the header row arrives with RowIndex -1, which is not in the index
			// lookup; the resulting exception is caught and only logged.
			_listenersCache.SetSelected(e.RowIndex);
		} catch(Exception ex) {
			Log.Error(ex, "error");
		} finally {
			dataGridViewListener.CellValueNeeded += OnCellValueNeeded;
		}
	}

	private void OnSelectAll(object? sender, EventArgs e) {
		try {
			Log.Information("ImportPreviewForm.OnSelectAll");
			dataGridViewListener.CellValueNeeded -= OnCellValueNeeded;

			var isSelected = cbSelectAll.Checked;
			// Sets every flag to the check box state; the invalidate in finally repaints the
			// visible check boxes to match.
			_listenersCache.SelectAll(isSelected);
		} catch(Exception ex) {
			Log.Error(ex, "error");
		} finally {
			dataGridViewListener.CellValueNeeded += OnCellValueNeeded;
			dataGridViewListener.Invalidate(dataGridViewListener.DisplayRectangle);
		}
	}

	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the buttons, labels and the virtual-mode grid and wires the Load, OK, Cancel,
	/// Remove, CellClick and select-all handlers. The order of Columns.AddRange fixes the indices
	/// the Column enum relies on. The select-all check box is placed over the selector column's
	/// header, and because it is added to Controls before the grid, it is drawn above it.
	/// </summary>
	private void InitializeComponent() {
		var defaultCellStyle = new DataGridViewCellStyle();
		var selectorCellStyle = new DataGridViewCellStyle();
		var programNameCellStyle = new DataGridViewCellStyle();
		btnOK = new Button();
		btnCancel = new Button();
		dataGridViewListener = new DataGridView();
		ColumnSelector = new DataGridViewCheckBoxColumn();
		ColumnLastName = new DataGridViewTextBoxColumn();
		ColumnFirstName = new DataGridViewTextBoxColumn();
		ColumnMiddleName = new DataGridViewTextBoxColumn();
		ColumnPosition = new DataGridViewTextBoxColumn();
		ColumnCategory = new DataGridViewTextBoxColumn();
		ColumnEmployerName = new DataGridViewTextBoxColumn();
		ColumnEmployerInn = new DataGridViewTextBoxColumn();
		ColumnEmployerOwnership = new DataGridViewTextBoxColumn();
		ColumnEmployerActivity = new DataGridViewTextBoxColumn();
		ColumnEmployerLocation = new DataGridViewTextBoxColumn();
		ColumnAttestationDate = new DataGridViewTextBoxColumn();
		ColumnEducationResult = new DataGridViewTextBoxColumn();
		ColumnProtocolNumber = new DataGridViewTextBoxColumn();
		ColumnProgramName = new DataGridViewTextBoxColumn();
		ColumnEducationForm = new DataGridViewTextBoxColumn();
		ColumnDuration = new DataGridViewTextBoxColumn();
		ColumnSnils = new DataGridViewTextBoxColumn();
		btnRemove = new Button();
		label1 = new System.Windows.Forms.Label();
		cbSelectAll = new CheckBox();
		ctlCount = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)dataGridViewListener).BeginInit();
		SuspendLayout();

		btnOK.Anchor = AnchorStyles.Bottom;
		btnOK.Location = new System.Drawing.Point(683, 502);
		btnOK.Name = "btnOK";
		btnOK.Size = new System.Drawing.Size(75, 23);
		btnOK.TabIndex = 4;
		btnOK.Text = "Импорт";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += OnOK;

		btnCancel.Anchor = AnchorStyles.Bottom;
		btnCancel.Location = new System.Drawing.Point(578, 502);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(75, 23);
		btnCancel.TabIndex = 3;
		btnCancel.Text = "Отмена";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += OnCancel;

		dataGridViewListener.AllowUserToAddRows = false;
		dataGridViewListener.AllowUserToDeleteRows = false;
		dataGridViewListener.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		dataGridViewListener.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
		dataGridViewListener.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
		dataGridViewListener.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		dataGridViewListener.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
		defaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
		defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		defaultCellStyle.WrapMode = DataGridViewTriState.True;
		dataGridViewListener.DefaultCellStyle = defaultCellStyle;
		dataGridViewListener.EditMode = DataGridViewEditMode.EditOnEnter;
		dataGridViewListener.Location = new System.Drawing.Point(1, 63);
		dataGridViewListener.MultiSelect = false;
		dataGridViewListener.Name = "dataGridViewListener";
		dataGridViewListener.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
		dataGridViewListener.RowHeadersVisible = false;
		dataGridViewListener.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
		dataGridViewListener.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewListener.RowTemplate.Height = 25;
		dataGridViewListener.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		dataGridViewListener.ShowCellErrors = false;
		dataGridViewListener.ShowCellToolTips = false;
		dataGridViewListener.ShowEditingIcon = false;
		dataGridViewListener.ShowRowErrors = false;
		dataGridViewListener.Size = new System.Drawing.Size(1332, 433);
		dataGridViewListener.TabIndex = 2;
		dataGridViewListener.VirtualMode = true;
		dataGridViewListener.CellClick += OnCellClick;
		dataGridViewListener.Columns.AddRange(new DataGridViewColumn[] {
			ColumnSelector,
			ColumnLastName,
			ColumnFirstName,
			ColumnMiddleName,
			ColumnPosition,
			ColumnCategory,
			ColumnEmployerName,
			ColumnEmployerInn,
			ColumnEmployerOwnership,
			ColumnEmployerActivity,
			ColumnEmployerLocation,
			ColumnAttestationDate,
			ColumnEducationResult,
			ColumnProtocolNumber,
			ColumnProgramName,
			ColumnEducationForm,
			ColumnDuration,
			ColumnSnils
		});

		ColumnSelector.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
		selectorCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		selectorCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		selectorCellStyle.NullValue = false;
		ColumnSelector.DefaultCellStyle = selectorCellStyle;
		ColumnSelector.HeaderText = "";
		ColumnSelector.Name = "ColumnSelector";
		ColumnSelector.Resizable = DataGridViewTriState.False;
		ColumnSelector.SortMode = DataGridViewColumnSortMode.NotSortable;
		ColumnSelector.Width = 40;

		ColumnLastName.HeaderText = "Фамилия";
		ColumnLastName.Name = "ColumnLastName";
		ColumnLastName.ReadOnly = true;
		ColumnLastName.SortMode = DataGridViewColumnSortMode.Programmatic;

		ColumnFirstName.HeaderText = "Имя";
		ColumnFirstName.Name = "ColumnFirstName";
		ColumnFirstName.ReadOnly = true;
		ColumnFirstName.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnMiddleName.HeaderText = "Отчество";
		ColumnMiddleName.Name = "ColumnMiddleName";
		ColumnMiddleName.ReadOnly = true;
		ColumnMiddleName.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnPosition.HeaderText = "Должность";
		ColumnPosition.Name = "ColumnPosition";
		ColumnPosition.ReadOnly = true;
		ColumnPosition.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnCategory.HeaderText = "Категория";
		ColumnCategory.Name = "ColumnCategory";
		ColumnCategory.ReadOnly = true;
		ColumnCategory.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEmployerName.HeaderText = "Работодатель";
		ColumnEmployerName.Name = "ColumnEmployerName";
		ColumnEmployerName.ReadOnly = true;
		ColumnEmployerName.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEmployerInn.HeaderText = "ИНН работодателя";
		ColumnEmployerInn.Name = "ColumnEmployerInn";
		ColumnEmployerInn.ReadOnly = true;
		ColumnEmployerInn.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEmployerOwnership.HeaderText = "Форма собственности";
		ColumnEmployerOwnership.Name = "ColumnEmployerOwnership";
		ColumnEmployerOwnership.ReadOnly = true;
		ColumnEmployerOwnership.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEmployerActivity.HeaderText = "ОКВЭД";
		ColumnEmployerActivity.Name = "ColumnEmployerActivity";
		ColumnEmployerActivity.ReadOnly = true;
		ColumnEmployerActivity.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEmployerLocation.HeaderText = "Расположение";
		ColumnEmployerLocation.Name = "ColumnEmployerLocation";
		ColumnEmployerLocation.ReadOnly = true;
		ColumnEmployerLocation.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnAttestationDate.HeaderText = "Дата аттестации";
		ColumnAttestationDate.Name = "ColumnEducationAttestationDate";
		ColumnAttestationDate.ReadOnly = true;
		ColumnAttestationDate.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEducationResult.HeaderText = "Результат";
		ColumnEducationResult.Name = "ColumnEducationCompleted";
		ColumnEducationResult.ReadOnly = true;
		ColumnEducationResult.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnProtocolNumber.HeaderText = "Протокол";
		ColumnProtocolNumber.Name = "ColumnEducationProtocolNumber";
		ColumnProtocolNumber.ReadOnly = true;
		ColumnProtocolNumber.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnProgramName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		programNameCellStyle.WrapMode = DataGridViewTriState.True;
		ColumnProgramName.DefaultCellStyle = programNameCellStyle;
		ColumnProgramName.HeaderText = "Программа";
		ColumnProgramName.Name = "ColumnProgramName";
		ColumnProgramName.ReadOnly = true;
		ColumnProgramName.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnEducationForm.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
		ColumnEducationForm.HeaderText = "Форма обучения";
		ColumnEducationForm.Name = "ColumnEducationForm";
		ColumnEducationForm.ReadOnly = true;
		ColumnEducationForm.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
		ColumnDuration.HeaderText = "Длительность";
		ColumnDuration.Name = "ColumnDuration";
		ColumnDuration.ReadOnly = true;
		ColumnDuration.SortMode = DataGridViewColumnSortMode.NotSortable;

		ColumnSnils.HeaderText = "СНИЛС";
		ColumnSnils.Name = "ColumnSnils";
		ColumnSnils.ReadOnly = true;
		ColumnSnils.SortMode = DataGridViewColumnSortMode.NotSortable;

		btnRemove.Location = new System.Drawing.Point(7, 34);
		btnRemove.Name = "btnRemove";
		btnRemove.Size = new System.Drawing.Size(84, 23);
		btnRemove.TabIndex = 1;
		btnRemove.Text = "Исключить";
		btnRemove.UseVisualStyleBackColor = true;
		btnRemove.Click += OnRemove;

		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(7, 9);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(1041, 30);
		label1.TabIndex = 0;
		label1.Text = "Только слушатели, показанные в этой  таблице, будут импортированы. Вы можете отметить одного или нескольких слушателей и нажать кнопку [Исключить] чтобы убрать из импорта. \r\n ";

		cbSelectAll.Location = new System.Drawing.Point(17, 77);
		cbSelectAll.Margin = new System.Windows.Forms.Padding(0);
		cbSelectAll.Name = "cbSelectAll";
		cbSelectAll.Size = new System.Drawing.Size(13, 13);
		cbSelectAll.TabIndex = 0;
		cbSelectAll.TabStop = false;
		cbSelectAll.UseVisualStyleBackColor = true;
		cbSelectAll.Click += OnSelectAll;

		ctlCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		ctlCount.Location = new System.Drawing.Point(1, 499);
		ctlCount.Name = "ctlCount";
		ctlCount.Size = new System.Drawing.Size(81, 18);
		ctlCount.TabIndex = 7;
		ctlCount.Text = "Всего: 0";

		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = btnCancel;
		ClientSize = new System.Drawing.Size(1334, 536);
		Controls.Add(ctlCount);
		Controls.Add(cbSelectAll);
		Controls.Add(btnRemove);
		Controls.Add(label1);
		Controls.Add(dataGridViewListener);
		Controls.Add(btnCancel);
		Controls.Add(btnOK);
		MinimizeBox = false;
		MinimumSize = new System.Drawing.Size(850, 550);
		Name = "ImportPreviewForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Слушатели для импорта в АСОД";
		WindowState = FormWindowState.Maximized;
		Load += OnLoad;
		((System.ComponentModel.ISupportInitialize)dataGridViewListener).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	#region Model

	/// <summary>
	/// Grid column indices, in the same order as Columns.AddRange and the cells built in
	/// ShowListeners; reordering any one of the three breaks the mapping.
	/// </summary>
	private enum Column {
		Selector,
		LastName,
		FirstName,
		MiddleName,
		Position,
		Category,
		EmployerName,
		EmployerInn,
		Ownership,
		Activity,
		Location,
		AttestationDate,
		AttestationResult,
		ProtocolNumber,
		ProgramName,
		EducationForm,
		Duration,
		Snils
	}

	/// <summary>
	/// Keeps the listeners in a list plus three lookups, all rebuilt together by Init and
	/// RemoveFromCache, so that position, id and selection stay consistent.
	/// </summary>
	private class ListenersCache {

		private ICollection<Listener> _listeners = new List<Listener>();
		/// <summary>
		/// Until Init runs, these hold empty immutable dictionaries, which reject writes made
		/// through IDictionary. Init replaces them with mutable Dictionary instances, so it must be
		/// called before any selection or removal.
		/// </summary>
		private IDictionary<Guid, Boolean> _selected = ImmutableDictionary<Guid, Boolean>.Empty;
		private IDictionary<Int32, Listener> _lookupByIndex = ImmutableDictionary<int, Listener>.Empty;
		private IDictionary<Guid, Listener> _lookupById = ImmutableDictionary<Guid, Listener>.Empty;

		private const int InitSize = 100;
		/// <summary>
		/// Both the block size by which the grid's virtual row count grows and the distance from
		/// the end at which it grows.
		/// </summary>
		public const int PageSize = 50;

		public IEnumerable<Listener> Items => _listeners;
		/// <summary>
		/// At most the first InitSize entries, used only for the rows built on load.
		/// </summary>
		public IEnumerable<Listener> InitItems => _listeners.Take(Math.Min(InitSize, Count));

		public Int32 Count { get; private set; }

		/// <summary>
		/// The setter changes only the index lookup, not the list or the id lookup.
		/// </summary>
		public Listener this[Int32 index] { get => _lookupByIndex[index]; set => _lookupByIndex[index] = value; }

		/// <summary>
		/// Throws for an id that is not in the cache.
		/// </summary>
		public Boolean IsSelected(Guid id) => _selected[id];
		/// <summary>
		/// Toggles the flag of the listener currently shown at that row position.
		/// </summary>
		public void SetSelected(Int32 index) {
			var id = _lookupByIndex[index].Id;
			_selected[id] = !_selected[id];
		}

		public void SelectAll(Boolean isSelected) {
			foreach(var key in _selected.Keys.ToList()) {
				_selected[key] = isSelected;
			}
		}

		public IEnumerable<Listener> GetSelected() {
			foreach(var key in _selected.Keys) {
				if(_selected[key]) {
					yield return _lookupById[key];
				}
			}
		}

		/// <summary>
		/// The listeners come from GetSelected, so they are the same instances held in the list.
		/// After removal the position lookup is renumbered from 0, making indices match the
		/// shortened list; a null or empty argument changes nothing.
		/// </summary>
		public void RemoveFromCache(IEnumerable<Listener> listeners) {
			if(listeners?.Any() == true) {
				foreach(var listener in listeners) {
					_listeners.Remove(listener);
					_selected.Remove(listener.Id);
				}
				Count = _listeners.Count();
				var index = 0;
				_lookupByIndex = _listeners.ToDictionary(i => index++);
				_lookupById = _listeners.ToDictionary(i => i.Id);
			}
		}

		public void Init(IEnumerable<Listener> listeners, IListenerService listenerService) {
			// A null input becomes an empty list. Ordering by full name sets the row order, and
			// the counter inside ToDictionary numbers the entries 0 to Count-1 in that order. A
			// repeated Id makes ToDictionary throw, and the error surfaces through OnLoad.
			_listeners = (listeners ?? Array.Empty<Listener>()).OrderBy(i => i.ListenerFullName()).ToList();
			_selected = _listeners.ToDictionary(i => i.Id, i => false);
			Count = _listeners.Count();
			var index = 0;
			_lookupByIndex = _listeners.ToDictionary(i => index++);
			_lookupById = _listeners.ToDictionary(i => i.Id);
		}
	}

    #endregion

}
