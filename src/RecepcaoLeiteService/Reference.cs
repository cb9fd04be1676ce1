namespace Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class DadosRecepcaoColeta {
        
        private System.DateTime coletaFinalField;
        
        private bool coletaFinalFieldSpecified;
        
        private System.DateTime coletaInicioField;
        
        private bool coletaInicioFieldSpecified;
        
        private System.DateTime dataField;
        
        private bool dataFieldSpecified;
        
        private string freteiroField;
        
        private string guidField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int idTanqueField;
        
        private bool idTanqueFieldSpecified;
        
        private string observacaoField;
        
        private System.DateTime recepcaoFinalField;
        
        private bool recepcaoFinalFieldSpecified;
        
        private System.DateTime recepcaoInicioField;
        
        private bool recepcaoInicioFieldSpecified;
        
        private bool registroExportadoField;
        
        private bool registroExportadoFieldSpecified;
        
        private System.Nullable<decimal> reguaField;
        
        private bool reguaFieldSpecified;
        
        private decimal reguaFrenteField;
        
        private bool reguaFrenteFieldSpecified;
        
        private decimal reguaTrasField;
        
        private bool reguaTrasFieldSpecified;
        
        private string rotaField;
        
        private decimal temperaturaField;
        
        private bool temperaturaFieldSpecified;
        
        private int tipoRotaField;
        
        private bool tipoRotaFieldSpecified;
        
        private string unidadeDepositoField;
        
        private string veiculoField;
        
        private decimal volumeColetaField;
        
        private bool volumeColetaFieldSpecified;
        
        private decimal volumeRecepcaoField;
        
        private bool volumeRecepcaoFieldSpecified;
        
        /// <remarks/>
        public System.DateTime ColetaFinal {
            get {
                return this.coletaFinalField;
            }
            set {
                this.coletaFinalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColetaFinalSpecified {
            get {
                return this.coletaFinalFieldSpecified;
            }
            set {
                this.coletaFinalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ColetaInicio {
            get {
                return this.coletaInicioField;
            }
            set {
                this.coletaInicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColetaInicioSpecified {
            get {
                return this.coletaInicioFieldSpecified;
            }
            set {
                this.coletaInicioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataSpecified {
            get {
                return this.dataFieldSpecified;
            }
            set {
                this.dataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Freteiro {
            get {
                return this.freteiroField;
            }
            set {
                this.freteiroField = value;
            }
        }
        
        /// <remarks/>
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int IdTanque {
            get {
                return this.idTanqueField;
            }
            set {
                this.idTanqueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdTanqueSpecified {
            get {
                return this.idTanqueFieldSpecified;
            }
            set {
                this.idTanqueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Observacao {
            get {
                return this.observacaoField;
            }
            set {
                this.observacaoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime RecepcaoFinal {
            get {
                return this.recepcaoFinalField;
            }
            set {
                this.recepcaoFinalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecepcaoFinalSpecified {
            get {
                return this.recepcaoFinalFieldSpecified;
            }
            set {
                this.recepcaoFinalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime RecepcaoInicio {
            get {
                return this.recepcaoInicioField;
            }
            set {
                this.recepcaoInicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecepcaoInicioSpecified {
            get {
                return this.recepcaoInicioFieldSpecified;
            }
            set {
                this.recepcaoInicioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool RegistroExportado {
            get {
                return this.registroExportadoField;
            }
            set {
                this.registroExportadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegistroExportadoSpecified {
            get {
                return this.registroExportadoFieldSpecified;
            }
            set {
                this.registroExportadoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Regua {
            get {
                return this.reguaField;
            }
            set {
                this.reguaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReguaSpecified {
            get {
                return this.reguaFieldSpecified;
            }
            set {
                this.reguaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ReguaFrente {
            get {
                return this.reguaFrenteField;
            }
            set {
                this.reguaFrenteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReguaFrenteSpecified {
            get {
                return this.reguaFrenteFieldSpecified;
            }
            set {
                this.reguaFrenteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ReguaTras {
            get {
                return this.reguaTrasField;
            }
            set {
                this.reguaTrasField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReguaTrasSpecified {
            get {
                return this.reguaTrasFieldSpecified;
            }
            set {
                this.reguaTrasFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Rota {
            get {
                return this.rotaField;
            }
            set {
                this.rotaField = value;
            }
        }
        
        /// <remarks/>
        public decimal Temperatura {
            get {
                return this.temperaturaField;
            }
            set {
                this.temperaturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemperaturaSpecified {
            get {
                return this.temperaturaFieldSpecified;
            }
            set {
                this.temperaturaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int TipoRota {
            get {
                return this.tipoRotaField;
            }
            set {
                this.tipoRotaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoRotaSpecified {
            get {
                return this.tipoRotaFieldSpecified;
            }
            set {
                this.tipoRotaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UnidadeDeposito {
            get {
                return this.unidadeDepositoField;
            }
            set {
                this.unidadeDepositoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Veiculo {
            get {
                return this.veiculoField;
            }
            set {
                this.veiculoField = value;
            }
        }
        
        /// <remarks/>
        public decimal VolumeColeta {
            get {
                return this.volumeColetaField;
            }
            set {
                this.volumeColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumeColetaSpecified {
            get {
                return this.volumeColetaFieldSpecified;
            }
            set {
                this.volumeColetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal VolumeRecepcao {
            get {
                return this.volumeRecepcaoField;
            }
            set {
                this.volumeRecepcaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumeRecepcaoSpecified {
            get {
                return this.volumeRecepcaoFieldSpecified;
            }
            set {
                this.volumeRecepcaoFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class ColetaEnvio : Coleta {
        
        private string codigoRotaField;
        
        private string freteiroField;
        
        private string guidField;
        
        private string matriculaField;
        
        private string nomeProdutorField;
        
        private string pagtoIndividualField;
        
        private string produtoDescricaoField;
        
        private ERota rotaField;
        
        private bool rotaFieldSpecified;
        
        private string veiculoPlacaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodigoRota {
            get {
                return this.codigoRotaField;
            }
            set {
                this.codigoRotaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Freteiro {
            get {
                return this.freteiroField;
            }
            set {
                this.freteiroField = value;
            }
        }
        
        /// <remarks/>
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Matricula {
            get {
                return this.matriculaField;
            }
            set {
                this.matriculaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NomeProdutor {
            get {
                return this.nomeProdutorField;
            }
            set {
                this.nomeProdutorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PagtoIndividual {
            get {
                return this.pagtoIndividualField;
            }
            set {
                this.pagtoIndividualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProdutoDescricao {
            get {
                return this.produtoDescricaoField;
            }
            set {
                this.produtoDescricaoField = value;
            }
        }
        
        /// <remarks/>
        public ERota Rota {
            get {
                return this.rotaField;
            }
            set {
                this.rotaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotaSpecified {
            get {
                return this.rotaFieldSpecified;
            }
            set {
                this.rotaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VeiculoPlaca {
            get {
                return this.veiculoPlacaField;
            }
            set {
                this.veiculoPlacaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class CadTanque {
        
        private string idRotaField;
        
        private int pagamentoIndividualField;
        
        private bool pagamentoIndividualFieldSpecified;
        
        private int pontoDeColetaField;
        
        private bool pontoDeColetaFieldSpecified;
        
        private string propriedadeField;
        
        private string proprietarioField;
        
        private bool registroExportadoField;
        
        private bool registroExportadoFieldSpecified;
        
        private int senquencialField;
        
        private bool senquencialFieldSpecified;
        
        private string tipoRotaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdRota {
            get {
                return this.idRotaField;
            }
            set {
                this.idRotaField = value;
            }
        }
        
        /// <remarks/>
        public int PagamentoIndividual {
            get {
                return this.pagamentoIndividualField;
            }
            set {
                this.pagamentoIndividualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagamentoIndividualSpecified {
            get {
                return this.pagamentoIndividualFieldSpecified;
            }
            set {
                this.pagamentoIndividualFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int PontoDeColeta {
            get {
                return this.pontoDeColetaField;
            }
            set {
                this.pontoDeColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PontoDeColetaSpecified {
            get {
                return this.pontoDeColetaFieldSpecified;
            }
            set {
                this.pontoDeColetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Propriedade {
            get {
                return this.propriedadeField;
            }
            set {
                this.propriedadeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Proprietario {
            get {
                return this.proprietarioField;
            }
            set {
                this.proprietarioField = value;
            }
        }
        
        /// <remarks/>
        public bool RegistroExportado {
            get {
                return this.registroExportadoField;
            }
            set {
                this.registroExportadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegistroExportadoSpecified {
            get {
                return this.registroExportadoFieldSpecified;
            }
            set {
                this.registroExportadoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Senquencial {
            get {
                return this.senquencialField;
            }
            set {
                this.senquencialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SenquencialSpecified {
            get {
                return this.senquencialFieldSpecified;
            }
            set {
                this.senquencialFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TipoRota {
            get {
                return this.tipoRotaField;
            }
            set {
                this.tipoRotaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class CadProdutorTanque {
        
        private string codigoRotaField;
        
        private string idTanqueField;
        
        private int pontoDeColetaField;
        
        private bool pontoDeColetaFieldSpecified;
        
        private string produtorAssociadoField;
        
        private string produtorProprietarioField;
        
        private string propriedadeField;
        
        private bool registroExportadoField;
        
        private bool registroExportadoFieldSpecified;
        
        private decimal taxaField;
        
        private bool taxaFieldSpecified;
        
        private string tipoBaseCalculoField;
        
        private string tipoDeTaxaField;
        
        private int tipoLeiteField;
        
        private bool tipoLeiteFieldSpecified;
        
        private string tipoRotaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodigoRota {
            get {
                return this.codigoRotaField;
            }
            set {
                this.codigoRotaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdTanque {
            get {
                return this.idTanqueField;
            }
            set {
                this.idTanqueField = value;
            }
        }
        
        /// <remarks/>
        public int PontoDeColeta {
            get {
                return this.pontoDeColetaField;
            }
            set {
                this.pontoDeColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PontoDeColetaSpecified {
            get {
                return this.pontoDeColetaFieldSpecified;
            }
            set {
                this.pontoDeColetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProdutorAssociado {
            get {
                return this.produtorAssociadoField;
            }
            set {
                this.produtorAssociadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProdutorProprietario {
            get {
                return this.produtorProprietarioField;
            }
            set {
                this.produtorProprietarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Propriedade {
            get {
                return this.propriedadeField;
            }
            set {
                this.propriedadeField = value;
            }
        }
        
        /// <remarks/>
        public bool RegistroExportado {
            get {
                return this.registroExportadoField;
            }
            set {
                this.registroExportadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegistroExportadoSpecified {
            get {
                return this.registroExportadoFieldSpecified;
            }
            set {
                this.registroExportadoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal Taxa {
            get {
                return this.taxaField;
            }
            set {
                this.taxaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxaSpecified {
            get {
                return this.taxaFieldSpecified;
            }
            set {
                this.taxaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TipoBaseCalculo {
            get {
                return this.tipoBaseCalculoField;
            }
            set {
                this.tipoBaseCalculoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TipoDeTaxa {
            get {
                return this.tipoDeTaxaField;
            }
            set {
                this.tipoDeTaxaField = value;
            }
        }
        
        /// <remarks/>
        public int TipoLeite {
            get {
                return this.tipoLeiteField;
            }
            set {
                this.tipoLeiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoLeiteSpecified {
            get {
                return this.tipoLeiteFieldSpecified;
            }
            set {
                this.tipoLeiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TipoRota {
            get {
                return this.tipoRotaField;
            }
            set {
                this.tipoRotaField = value;
            }
        }
    }
}
