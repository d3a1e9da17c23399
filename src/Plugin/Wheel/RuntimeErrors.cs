namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// Структура ошибок времени генерации колеса
	/// </summary>
	public class RuntimeErrors
	{
		/// <summary>
		/// Перечисление кодов ошибок 
		/// </summary>
		public enum RuntimeError
		{
			/// <summary>
			/// Ошибка построения эллиптического профиля спицы
			/// </summary>
			EllipsoidalSpokes
		}

		/// <summary>
		/// Ошибка построения эллиптического профиля спицы
		/// </summary>
		public bool EllipsoidalSpokesHaveErrors { get; set; } = false;

		/// <summary>
		/// Функция возвращает есть ли ошибки построения колеса
		/// </summary>
		public bool HasErrors()
		{
			// Stays a single flag check because only one error kind exists; each new error kind
			// must be added here.
			return EllipsoidalSpokesHaveErrors;
		}

		/// <summary>
		/// Копируем ошибки из другого объекта в этот
		/// </summary>
		public void Assign(RuntimeErrors other)
		{
			// Overwrites, so a true value here can be reset to false from the other object.
			this.EllipsoidalSpokesHaveErrors = other.EllipsoidalSpokesHaveErrors;
		}

		/// <summary>
		/// Функция добавляет ошибки из другого объекта в этот
		/// </summary>
		/// <param name="other"></param>
		public void AddErrors(RuntimeErrors other)
		{
			// Logical OR: an error already set is never cleared by merging.
			if (!this.EllipsoidalSpokesHaveErrors)
			{
				this.EllipsoidalSpokesHaveErrors = other.EllipsoidalSpokesHaveErrors;
			}
		}

		/// <summary>
		/// Функция устанавливает конкретную ошибку
		/// </summary>
		/// <param name="error">Код ошибки</param>
		public void AddError(RuntimeError error)
		{
			// Codes not listed are ignored.
			switch (error)
			{
				case RuntimeError.EllipsoidalSpokes:
					this.EllipsoidalSpokesHaveErrors = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Сбрасываем ошибки
		/// </summary>
		public void ClearErrors()
		{
			this.EllipsoidalSpokesHaveErrors = false;
		}
	}
}
