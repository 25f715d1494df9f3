namespace SELVALOR.Application.DataUpload.Genome.Methods.FileServices;

/// <summary>
/// Сервис работы с файлами
/// </summary>
public class GenomeFileService;
