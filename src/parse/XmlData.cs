using System;

namespace calravia.common.babelfishreader.parse
{
	/**
	 * Tag XML_DATA rappresenta il tag più esterno del file XML. LE variabili rappresentano:
	 *  signature: firma del file XML.
	 *  xml_vmaj, xml_vmin e xml_rev: versioni del parser che deve creare il file XML
	 *  type: tipo di parser. Può assumere i seguenti valori:
	 *  	1: impianti da 1 a 512 per l'appartamento
	 *  	2: impianti BUS gestiti dal supervisore
	 *  xml_revision_counter: Ogni open, save e saveas incrementano il suo valore di 1.
	 *  					  Ogni import di nuovi impianti decrementa il suo valore di 1.
	 *  date: Rappresenta data e ora di salvataggio del file XML.
	 *  validate: Flag di validazione.
	 */

    public class XmlData {
        /// <summary>
        /// All values, including the versions, counter, date and flag, are kept as raw text;
        /// nothing here converts or validates them, so the counter increments and decrements
        /// described above happen outside this class.
        /// </summary>
        String signature, xmlVmaj, xmlVmin, xmlRev, type, xmlRevisionCounter, date, validate;

        /// <summary>
        /// Fields are not initialised, so every property reads null until set.
        /// </summary>
        public XmlData() {
        }

        public string Signature {
            get {return signature;}
            set {signature = value;}
        }
        public string XmlVmaj {
            get {return xmlVmaj;}
            set {xmlVmaj = value;}
        }
        public string XmlVmin {
            get {return xmlVmin;}
            set {xmlVmin = value;}
        }
        public string XmlRev {
            get {return xmlRev;}
            set {xmlRev = value;}
        }
        public string Type {
            get {return type;}
            set {type = value;}
        }
        public string XmlRevisionCounter {
            get { return xmlRevisionCounter; }
            set { xmlRevisionCounter = value; }
        }
        public string Date {
            get {return date;}
            set {date = value;}
        }
        public string Validate {
            get {return validate;}
            set {validate = value;}
        }
    }
}
