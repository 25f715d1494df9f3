/*
 * Plain data holders for a drug reference graph. A Drug ties together its trade name, form, packs,
 * manufacturer, countries and composition, while TradeName and ActiveSubstance point at each other
 * and at lists of drugs or trade names. Every node carries a FieldsBel in Belon and a two-level
 * KeyNames dictionary of FieldsNames lists, and several also keep Links, which are FieldsBel lists
 * grouped by a uint key. Because TradeName and ActiveSubstance can reference each other, the
 * object graph can contain cycles.
 */
using System.Collections.Generic;
using UMKBCoreAPI.Models.DataBase;

namespace SELVALOR.Application.DataUpload.Genome.Models.DrugSpace
{
    public class ActiveSubstance
    {
        public List<TradeName> TradeNames = new List<TradeName>();
        public List<ActiveSubstance> ActiveSubstancesDVK = new List<ActiveSubstance>();
        public FieldsBel Belon;
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames;
        public Dictionary<uint, List<FieldsBel>> Links = new  Dictionary<uint, List<FieldsBel>>();
    }

    public class Country
    {
        public FieldsBel Belon;
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames;
    }

    public class Drug
    {
        /// <summary>
        /// Drug is the only type here whose Belon and nested objects are created up front, so a new
        /// Drug never has a null TradeName, DrugForm, Manufacturer or Belon. Its KeyNames and
        /// KeyValues still start as null.
        /// </summary>
        public FieldsBel Belon {  get; set; } = new FieldsBel();
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames { get; set; }
        public Dictionary<string, List<FieldsValue>> KeyValues { get; set; }
        public List<Сomposition> Сomposition { get; set; } = [];
        public TradeName TradeName { get; set; } = new TradeName();
        public DrugForm DrugForm { get; set; } = new DrugForm();
        public List<Pack> Packs { get; set; } = new List<Pack>();
        public Manufacturer Manufacturer { get; set; } = new Manufacturer();
        public List<Country> Countrys { get; set; } = new List<Country>();
        public Dictionary<uint, List<FieldsBel>> Links { get; set; } = new  Dictionary<uint, List<FieldsBel>>();

    }

    public class DrugForm
    {
        public FieldsBel Belon;
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames;
    }

    public class Manufacturer
    {
        public FieldsBel Belon;
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames;
    }

    public class Pack
    {
        public FieldsBel Belon;
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames;
    }

    public class TradeName
    {
        public ActiveSubstance ActiveSubstance = new ActiveSubstance();
        public List<Drug> Drugs = new List<Drug>();
        public FieldsBel Belon;
        public Dictionary<string, Dictionary<string, List<FieldsNames>>> KeyNames;
        public Dictionary<uint, List<FieldsBel>> Links = new  Dictionary<uint, List<FieldsBel>>();
    }

    /// <summary>
    /// The class and property names begin with a Cyrillic letter, so every reference must use that
    /// exact character.
    /// </summary>
    public class Сomposition
    {
        public int? Active;
        public double? Dose;
        public double? Dose2;
        public uint? DoseUnit;
        public ActiveSubstance ActiveSubstance;
    }
}
