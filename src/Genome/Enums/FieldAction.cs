namespace SELVALOR.Application.DataUpload.Genome.Enums
{
    /// <summary>
    /// Действия над полем класса поставляемой <RequestAt>
    /// </summary>
    public enum FieldAction
    {
        /// <summary>
        /// не выставлен
        /// </summary>
        Non,

        /// <summary>
        /// self-contains-attribute не специфирован, не назначен
        /// </summary>
        Continue,

        /// <summary>
        /// self-contains-attribute назначен как добавления
        /// </summary>
        REQUEST_add,

        /// <summary>
        /// self-contains-attribute назначен как обновления
        /// </summary>
        REQUEST_update,
        /// <summary>
        /// self-contains-attribute назначен как удаления
        /// </summary>
        REQUEST_delete,

        /// <summary>
        /// родитель назначен как добавл для добавл
        /// </summary>
        DAMP_add,
        /// <summary>
        /// Values are implicit and count up from Non as 0, so DAMP_updat is 7 and REPO is 8;
        /// inserting a member shifts later ones.
        /// </summary>
        DAMP_updat,
        REPO//удалить и перезаписать в домен 3 - токенами из запроса
    }

    /// <summary>
    /// Non is 0 and so the default, so an unassigned RemodelingAction reads as Non, not Add.
    /// </summary>
    public enum RemodelingAction
    {
        /// <summary>
        /// Не описано в текущей версии – заглушка
        /// </summary>
        Non,

        Add,

        Update,

        Delete
    }


    /// <summary>
    /// RemoveOnlyBelon is 0 and the default, so an unset mode removes only the entry itself.
    /// </summary>
    public enum RemoveMode
    {
        /// <summary>
        /// Удалить только запись адресуемую записью сущности
        /// </summary>
        RemoveOnlyBelon,

        /// <summary>
        /// Удалить только запись адресуемую записью сущности и ее специфицированные сателиты
        /// </summary>
        RemoveBelonAndSateliteFields,

        /// <summary>
        /// Удалить только запись адресуемую записью сущности со всеми ее сателитами и р-транзициями
        /// </summary>
        RemoveBelonAndSatelitesAndEdges,

        /// <summary>
        /// Удалить только запись адресуемую записью сущности со всеми ее сателитами, р-транзициями, и всей цепочкой совервленных цепей
        /// </summary>
        RemoveBelonAndSatelitesAndEdgesChields

    }

}
