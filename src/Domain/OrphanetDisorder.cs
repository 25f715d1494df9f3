/*
 * Declares an empty class with no members or behaviour.
 */
namespace SELVALOR.Domain.Entities.Genome.OrphanetDisorder;

public class OrphanetDisorder;
