using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Bevel
{
	/// <summary>
	/// Базовый класс редактора фрагмента зубчатого колеса
	/// </summary>
	internal class BaseGearFragmentEditor
	{
		/// <summary>
		/// Путь к файлу фрагмента
		/// </summary>
		protected readonly PrototypePath Path;
		/// <summary>
		/// Документ фрагмента
		/// </summary>
		protected Document FragmentDocument;
		/// <summary>
		/// Объекты, которые необходимо зарегенерировать
		/// </summary>
		protected readonly List<ModelObject> ObjectsToRegenerate = new List<ModelObject>();
		/// <summary>
		/// Объекты, которые необходимо удалить
		/// </summary>
		protected readonly List<ModelObject> ObjectsToDelete = new List<ModelObject>();

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="path">Путь к файлу фрагмента</param>
		public BaseGearFragmentEditor(PrototypePath path)
		{
			Path = path;
		}

		/// <summary>
		/// Редактирование фрагмента
		/// </summary>
		public bool Edit()
		{
			using (new DocumentBeepSupressor())
			{
				// Opens the fragment into FragmentDocument; a failure is reported and nothing is
				// edited.
				if (!FragmentCheck())
				{
					AlertUtils.ShowError($"{Resources.IDS_NotOpenDocumentMsg}: {Path.Path}");
					return false;
				}

				// All edits must fall between BeginChanges and EndChanges so that CancelChanges
				// can roll them back together.
				FragmentDocument?.BeginChanges(Resources.IDS_EditGearFragments);

				var editResult = SetElementsParameters();
				if (editResult)
				{
					// Regeneration and deletion run inside the open change block, before
					// EndChanges recalculates the document.
					OnBeforeEndChanges(FragmentDocument);
					var changesResult = FragmentDocument.EndChanges(true);
					// A failing document recalculation turns an otherwise successful edit into a
					// failure, so nothing is saved.
					editResult = GetResultFromDocumentErrors(changesResult);
				}

				if (editResult)
				{
					Utils.NotSaveDocumentMsg(FragmentDocument, Path.Path);
				}
				else
				{
					FragmentDocument.CancelChanges();
				}

				// The document is closed on both paths, so each Edit call opens its own fresh
				// copy.
				FragmentDocument.Close();

				return editResult;
			}
		}

		protected virtual void OnBeforeEndChanges(Document document)
		{
			// Regeneration comes before deletion, since the deleted objects may still be
			// referenced until the regenerated ones take over.
			foreach (var objectsToRegenerate in ObjectsToRegenerate)
			{
				objectsToRegenerate.Regenerate(true);
			}
			document.DeleteObjects(new ObjectArray(ObjectsToDelete), new DeleteOptions(true));
		}

		/// <summary>
		/// Записать параметры элементов
		/// </summary>
		protected virtual bool SetElementsParameters()
		{
			return true;
		}

		/// <summary>
		/// Получить результат по ошибкам документа
		/// </summary>
		/// <param name="changesResult">Результат вычисления документа фрагмента</param>
		protected virtual bool GetResultFromDocumentErrors(ChangesResult changesResult)
		{
			return true;
		}

		/// <summary>
		/// Проверка фрагмента на открытость
		/// </summary>
		public bool FragmentCheck(bool isCloseFragment = false)
		{
			// A file link takes priority over the plain path when both are set.
			FragmentDocument = Path?.FileLink != null
				? Application.OpenDocument(Path?.FileLink, false)
				: Application.OpenDocument(Path?.Path, false);

			if (FragmentDocument == null)
			{
				return false;
			}

			// With isCloseFragment the call only checks that the fragment opens; FragmentDocument
			// is left referencing a closed document.
			if (isCloseFragment)
			{
				FragmentDocument?.Close();
			}

			return true;
		}
	}
}
