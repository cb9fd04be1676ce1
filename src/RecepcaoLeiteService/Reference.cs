namespace Braneza.RecepcaoLeite.Droid.RecepcaoLeiteService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IRecepcaoLeiteService", Namespace="http://tempuri.org/")]
    public partial class RecepcaoLeiteService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public RecepcaoLeiteService() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarProdutos", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public Produto[] ListarProdutos([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string produtoId) {
            object[] results = this.Invoke("ListarProdutos", new object[] {
                        produtoId});
            return ((Produto[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/BuscarConfiguracaoPadrao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ConfiguracaoPadrao BuscarConfiguracaoPadrao() {
            object[] results = this.Invoke("BuscarConfiguracaoPadrao", new object[] {
                        });
            return ((ConfiguracaoPadrao)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarFiliais", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public Filial[] ListarFiliais([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string codigo) {
            object[] results = this.Invoke("ListarFiliais", new object[] {
                        codigo});
            return ((Filial[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarFreteiros", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public Freteiro[] ListarFreteiros([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filial) {
            object[] results = this.Invoke("ListarFreteiros", new object[] {
                        filial});
            return ((Freteiro[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarRotas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public Rota[] ListarRotas([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filial) {
            object[] results = this.Invoke("ListarRotas", new object[] {
                        filial});
            return ((Rota[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/BuscarControleDeQualidadeLeiteRecepcao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public ControleDeQualidadeLeiteRecepcao[] BuscarControleDeQualidadeLeiteRecepcao([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string produtor) {
            object[] results = this.Invoke("BuscarControleDeQualidadeLeiteRecepcao", new object[] {
                        produtor});
            return ((ControleDeQualidadeLeiteRecepcao[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListaMotivoNaoColeta", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public MotivoNaoColeta[] ListaMotivoNaoColeta() {
            object[] results = this.Invoke("ListaMotivoNaoColeta", new object[] {
                        });
            return ((MotivoNaoColeta[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarReguaTanque", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public TblReguaTanque[] ListarReguaTanque() {
            object[] results = this.Invoke("ListarReguaTanque", new object[] {
                        });
            return ((TblReguaTanque[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarRotaLeiteItens", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public RotaItens[] ListarRotaLeiteItens(ERota tipoRota, [System.Xml.Serialization.XmlIgnoreAttribute()] bool tipoRotaSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filial, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string codigoRota, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string produtor) {
            object[] results = this.Invoke("ListarRotaLeiteItens", new object[] {
                        tipoRota, tipoRotaSpecified, filial, codigoRota, produtor});
            return ((RotaItens[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarProdutoresAssociados", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public Produtor[] ListarProdutoresAssociados([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string produtor, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filial) {
            object[] results = this.Invoke("ListarProdutoresAssociados", new object[] {
                        produtor, filial});
            return ((Produtor[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/ListarRotasConvencionais", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
        public RotasConvencionais[] ListarRotasConvencionais([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string filial, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string produtor) {
            object[] results = this.Invoke("ListarRotasConvencionais", new object[] {
                        filial, produtor});
            return ((RotasConvencionais[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/SalvarColetaRecepcao2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SalvarColetaRecepcao2([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")] ColetaEnvio[] coletas, [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")] DadosRecepcaoColeta[] dadosRecepcaoColeta, out bool SalvarColetaRecepcao2Result, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool SalvarColetaRecepcao2ResultSpecified) {
            object[] results = this.Invoke("SalvarColetaRecepcao2", new object[] {
                        coletas, dadosRecepcaoColeta});
            SalvarColetaRecepcao2Result = ((bool)(results[0]));
            SalvarColetaRecepcao2ResultSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/SalvarLocalizacao2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SalvarLocalizacao2([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")] Localizacao[] localizacoes, out bool SalvarLocalizacao2Result, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool SalvarLocalizacao2ResultSpecified) {
            object[] results = this.Invoke("SalvarLocalizacao2", new object[] {
                        localizacoes});
            SalvarLocalizacao2Result = ((bool)(results[0]));
            SalvarLocalizacao2ResultSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IRecepcaoLeiteService/SalvarRecepcaoNaoColeta2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SalvarRecepcaoNaoColeta2([System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")] RecepcaoNaoColetado[] recepcoesNaoColetado, out bool SalvarRecepcaoNaoColeta2Result, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool SalvarRecepcaoNaoColeta2ResultSpecified) {
            object[] results = this.Invoke("SalvarRecepcaoNaoColeta2", new object[] {
                        recepcoesNaoColetado});
            SalvarRecepcaoNaoColeta2Result = ((bool)(results[0]));
            SalvarRecepcaoNaoColeta2ResultSpecified = ((bool)(results[1]));
        }
    }
    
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

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ColetaEnvio))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Coleta {
        
        private string bocasColetaField;
        
        private string codeBarField;
        
        private string codigoRotaConvencionalField;
        
        private string dadosRecepcaoColetaGuidField;
        
        private System.DateTime dataHoraField;
        
        private bool dataHoraFieldSpecified;
        
        private System.DateTime dataHoraColetaField;
        
        private bool dataHoraColetaFieldSpecified;
        
        private int desnateField;
        
        private bool desnateFieldSpecified;
        
        private string filialField;
        
        private string freteiroRotaConvencionalField;
        
        private string idEquipamentoField;
        
        private string idNumeroField;
        
        private int idTanqueField;
        
        private bool idTanqueFieldSpecified;
        
        private bool lQLField;
        
        private bool lQLFieldSpecified;
        
        private double latitudeField;
        
        private bool latitudeFieldSpecified;
        
        private double longitudeField;
        
        private bool longitudeFieldSpecified;
        
        private string observacaoField;
        
        private int pontoDeColetaField;
        
        private bool pontoDeColetaFieldSpecified;
        
        private int pontoDeColetaCovencionalField;
        
        private bool pontoDeColetaCovencionalFieldSpecified;
        
        private string produtoIdField;
        
        private int propriedadeSequencialField;
        
        private bool propriedadeSequencialFieldSpecified;
        
        private decimal quantidadeField;
        
        private bool quantidadeFieldSpecified;
        
        private decimal reguaField;
        
        private bool reguaFieldSpecified;
        
        private bool tanqueComunitarioField;
        
        private bool tanqueComunitarioFieldSpecified;
        
        private decimal temperaturaField;
        
        private bool temperaturaFieldSpecified;
        
        private bool totalizadoTanqueField;
        
        private bool totalizadoTanqueFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BocasColeta {
            get {
                return this.bocasColetaField;
            }
            set {
                this.bocasColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodeBar {
            get {
                return this.codeBarField;
            }
            set {
                this.codeBarField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodigoRotaConvencional {
            get {
                return this.codigoRotaConvencionalField;
            }
            set {
                this.codigoRotaConvencionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DadosRecepcaoColetaGuid {
            get {
                return this.dadosRecepcaoColetaGuidField;
            }
            set {
                this.dadosRecepcaoColetaGuidField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataHora {
            get {
                return this.dataHoraField;
            }
            set {
                this.dataHoraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataHoraSpecified {
            get {
                return this.dataHoraFieldSpecified;
            }
            set {
                this.dataHoraFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataHoraColeta {
            get {
                return this.dataHoraColetaField;
            }
            set {
                this.dataHoraColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataHoraColetaSpecified {
            get {
                return this.dataHoraColetaFieldSpecified;
            }
            set {
                this.dataHoraColetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Desnate {
            get {
                return this.desnateField;
            }
            set {
                this.desnateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DesnateSpecified {
            get {
                return this.desnateFieldSpecified;
            }
            set {
                this.desnateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Filial {
            get {
                return this.filialField;
            }
            set {
                this.filialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FreteiroRotaConvencional {
            get {
                return this.freteiroRotaConvencionalField;
            }
            set {
                this.freteiroRotaConvencionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdEquipamento {
            get {
                return this.idEquipamentoField;
            }
            set {
                this.idEquipamentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdNumero {
            get {
                return this.idNumeroField;
            }
            set {
                this.idNumeroField = value;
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
        public bool LQL {
            get {
                return this.lQLField;
            }
            set {
                this.lQLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LQLSpecified {
            get {
                return this.lQLFieldSpecified;
            }
            set {
                this.lQLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified {
            get {
                return this.latitudeFieldSpecified;
            }
            set {
                this.latitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified {
            get {
                return this.longitudeFieldSpecified;
            }
            set {
                this.longitudeFieldSpecified = value;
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
        public int PontoDeColetaCovencional {
            get {
                return this.pontoDeColetaCovencionalField;
            }
            set {
                this.pontoDeColetaCovencionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PontoDeColetaCovencionalSpecified {
            get {
                return this.pontoDeColetaCovencionalFieldSpecified;
            }
            set {
                this.pontoDeColetaCovencionalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProdutoId {
            get {
                return this.produtoIdField;
            }
            set {
                this.produtoIdField = value;
            }
        }
        
        /// <remarks/>
        public int PropriedadeSequencial {
            get {
                return this.propriedadeSequencialField;
            }
            set {
                this.propriedadeSequencialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropriedadeSequencialSpecified {
            get {
                return this.propriedadeSequencialFieldSpecified;
            }
            set {
                this.propriedadeSequencialFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal Quantidade {
            get {
                return this.quantidadeField;
            }
            set {
                this.quantidadeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantidadeSpecified {
            get {
                return this.quantidadeFieldSpecified;
            }
            set {
                this.quantidadeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal Regua {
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
        public bool TanqueComunitario {
            get {
                return this.tanqueComunitarioField;
            }
            set {
                this.tanqueComunitarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanqueComunitarioSpecified {
            get {
                return this.tanqueComunitarioFieldSpecified;
            }
            set {
                this.tanqueComunitarioFieldSpecified = value;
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
        public bool TotalizadoTanque {
            get {
                return this.totalizadoTanqueField;
            }
            set {
                this.totalizadoTanqueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalizadoTanqueSpecified {
            get {
                return this.totalizadoTanqueFieldSpecified;
            }
            set {
                this.totalizadoTanqueFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class ConfiguracaoPadrao {
        
        private int diasLimiteColetaLeiteMaximoField;
        
        private bool diasLimiteColetaLeiteMaximoFieldSpecified;
        
        private int diasLimiteColetaLeiteMinimoField;
        
        private bool diasLimiteColetaLeiteMinimoFieldSpecified;
        
        private bool informarReguaObrigatorioField;
        
        private bool informarReguaObrigatorioFieldSpecified;
        
        /// <remarks/>
        public int DiasLimiteColetaLeiteMaximo {
            get {
                return this.diasLimiteColetaLeiteMaximoField;
            }
            set {
                this.diasLimiteColetaLeiteMaximoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiasLimiteColetaLeiteMaximoSpecified {
            get {
                return this.diasLimiteColetaLeiteMaximoFieldSpecified;
            }
            set {
                this.diasLimiteColetaLeiteMaximoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int DiasLimiteColetaLeiteMinimo {
            get {
                return this.diasLimiteColetaLeiteMinimoField;
            }
            set {
                this.diasLimiteColetaLeiteMinimoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiasLimiteColetaLeiteMinimoSpecified {
            get {
                return this.diasLimiteColetaLeiteMinimoFieldSpecified;
            }
            set {
                this.diasLimiteColetaLeiteMinimoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool InformarReguaObrigatorio {
            get {
                return this.informarReguaObrigatorioField;
            }
            set {
                this.informarReguaObrigatorioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InformarReguaObrigatorioSpecified {
            get {
                return this.informarReguaObrigatorioFieldSpecified;
            }
            set {
                this.informarReguaObrigatorioFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class ControleDeQualidadeLeiteRecepcao {
        
        private decimal antibioticoField;
        
        private bool antibioticoFieldSpecified;
        
        private decimal contagemCelulasSomaticasField;
        
        private bool contagemCelulasSomaticasFieldSpecified;
        
        private decimal contagemGlobalField;
        
        private bool contagemGlobalFieldSpecified;
        
        private System.DateTime dataField;
        
        private bool dataFieldSpecified;
        
        private bool existeAntibioticoField;
        
        private bool existeAntibioticoFieldSpecified;
        
        private decimal extratoSecoSemGorduraField;
        
        private bool extratoSecoSemGorduraFieldSpecified;
        
        private decimal extratoSecoTotalField;
        
        private bool extratoSecoTotalFieldSpecified;
        
        private decimal gorduraField;
        
        private bool gorduraFieldSpecified;
        
        private int pontoColetaField;
        
        private bool pontoColetaFieldSpecified;
        
        private string produtorField;
        
        private int propriedadeField;
        
        private bool propriedadeFieldSpecified;
        
        private decimal proteinaField;
        
        private bool proteinaFieldSpecified;
        
        private bool ticketImpressoField;
        
        private bool ticketImpressoFieldSpecified;
        
        /// <remarks/>
        public decimal Antibiotico {
            get {
                return this.antibioticoField;
            }
            set {
                this.antibioticoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AntibioticoSpecified {
            get {
                return this.antibioticoFieldSpecified;
            }
            set {
                this.antibioticoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ContagemCelulasSomaticas {
            get {
                return this.contagemCelulasSomaticasField;
            }
            set {
                this.contagemCelulasSomaticasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContagemCelulasSomaticasSpecified {
            get {
                return this.contagemCelulasSomaticasFieldSpecified;
            }
            set {
                this.contagemCelulasSomaticasFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ContagemGlobal {
            get {
                return this.contagemGlobalField;
            }
            set {
                this.contagemGlobalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContagemGlobalSpecified {
            get {
                return this.contagemGlobalFieldSpecified;
            }
            set {
                this.contagemGlobalFieldSpecified = value;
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
        public bool ExisteAntibiotico {
            get {
                return this.existeAntibioticoField;
            }
            set {
                this.existeAntibioticoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExisteAntibioticoSpecified {
            get {
                return this.existeAntibioticoFieldSpecified;
            }
            set {
                this.existeAntibioticoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ExtratoSecoSemGordura {
            get {
                return this.extratoSecoSemGorduraField;
            }
            set {
                this.extratoSecoSemGorduraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExtratoSecoSemGorduraSpecified {
            get {
                return this.extratoSecoSemGorduraFieldSpecified;
            }
            set {
                this.extratoSecoSemGorduraFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal ExtratoSecoTotal {
            get {
                return this.extratoSecoTotalField;
            }
            set {
                this.extratoSecoTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExtratoSecoTotalSpecified {
            get {
                return this.extratoSecoTotalFieldSpecified;
            }
            set {
                this.extratoSecoTotalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal Gordura {
            get {
                return this.gorduraField;
            }
            set {
                this.gorduraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GorduraSpecified {
            get {
                return this.gorduraFieldSpecified;
            }
            set {
                this.gorduraFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int PontoColeta {
            get {
                return this.pontoColetaField;
            }
            set {
                this.pontoColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PontoColetaSpecified {
            get {
                return this.pontoColetaFieldSpecified;
            }
            set {
                this.pontoColetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Produtor {
            get {
                return this.produtorField;
            }
            set {
                this.produtorField = value;
            }
        }
        
        /// <remarks/>
        public int Propriedade {
            get {
                return this.propriedadeField;
            }
            set {
                this.propriedadeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropriedadeSpecified {
            get {
                return this.propriedadeFieldSpecified;
            }
            set {
                this.propriedadeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal Proteina {
            get {
                return this.proteinaField;
            }
            set {
                this.proteinaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProteinaSpecified {
            get {
                return this.proteinaFieldSpecified;
            }
            set {
                this.proteinaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool TicketImpresso {
            get {
                return this.ticketImpressoField;
            }
            set {
                this.ticketImpressoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TicketImpressoSpecified {
            get {
                return this.ticketImpressoFieldSpecified;
            }
            set {
                this.ticketImpressoFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Filial {
        
        private string codigoField;
        
        private string nomeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Freteiro {
        
        private string idNumeroField;
        
        private string matriculaField;
        
        private string nomeRazaoSocialField;
        
        private string veiculoPlacaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdNumero {
            get {
                return this.idNumeroField;
            }
            set {
                this.idNumeroField = value;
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
        public string NomeRazaoSocial {
            get {
                return this.nomeRazaoSocialField;
            }
            set {
                this.nomeRazaoSocialField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Localizacao {
        
        private System.DateTime dataHoraField;
        
        private bool dataHoraFieldSpecified;
        
        private string idEquipamentoField;
        
        private double latitudeField;
        
        private bool latitudeFieldSpecified;
        
        private double longitudeField;
        
        private bool longitudeFieldSpecified;
        
        /// <remarks/>
        public System.DateTime DataHora {
            get {
                return this.dataHoraField;
            }
            set {
                this.dataHoraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataHoraSpecified {
            get {
                return this.dataHoraFieldSpecified;
            }
            set {
                this.dataHoraFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdEquipamento {
            get {
                return this.idEquipamentoField;
            }
            set {
                this.idEquipamentoField = value;
            }
        }
        
        /// <remarks/>
        public double Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified {
            get {
                return this.latitudeFieldSpecified;
            }
            set {
                this.latitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified {
            get {
                return this.longitudeFieldSpecified;
            }
            set {
                this.longitudeFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class MotivoNaoColeta {
        
        private int codigoField;
        
        private bool codigoFieldSpecified;
        
        private string descricaoField;
        
        /// <remarks/>
        public int Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoSpecified {
            get {
                return this.codigoFieldSpecified;
            }
            set {
                this.codigoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descricao {
            get {
                return this.descricaoField;
            }
            set {
                this.descricaoField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Produto {
        
        private string descricaoField;
        
        private string produtoIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descricao {
            get {
                return this.descricaoField;
            }
            set {
                this.descricaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProdutoId {
            get {
                return this.produtoIdField;
            }
            set {
                this.produtoIdField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RotaItens))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Produtor {
        
        private string idNumeroField;
        
        private string matriculaField;
        
        private string nomeRazaoSocialField;
        
        private int pontoDeColetaField;
        
        private bool pontoDeColetaFieldSpecified;
        
        private string propriedadeDescricaoField;
        
        private int propriedadeSequencialField;
        
        private bool propriedadeSequencialFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdNumero {
            get {
                return this.idNumeroField;
            }
            set {
                this.idNumeroField = value;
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
        public string NomeRazaoSocial {
            get {
                return this.nomeRazaoSocialField;
            }
            set {
                this.nomeRazaoSocialField = value;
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
        public string PropriedadeDescricao {
            get {
                return this.propriedadeDescricaoField;
            }
            set {
                this.propriedadeDescricaoField = value;
            }
        }
        
        /// <remarks/>
        public int PropriedadeSequencial {
            get {
                return this.propriedadeSequencialField;
            }
            set {
                this.propriedadeSequencialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropriedadeSequencialSpecified {
            get {
                return this.propriedadeSequencialFieldSpecified;
            }
            set {
                this.propriedadeSequencialFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class RecepcaoNaoColetado {
        
        private int codigoField;
        
        private bool codigoFieldSpecified;
        
        private string codigoRotaField;
        
        private System.DateTime dataField;
        
        private bool dataFieldSpecified;
        
        private string filialField;
        
        private string freteiroField;
        
        private System.DateTime horaField;
        
        private bool horaFieldSpecified;
        
        private string matriculaField;
        
        private int motivoNaoColetaField;
        
        private bool motivoNaoColetaFieldSpecified;
        
        private string nomeProdutorField;
        
        private string placaField;
        
        private int pontoDeColetaField;
        
        private bool pontoDeColetaFieldSpecified;
        
        private string produtorField;
        
        private int propriedadeField;
        
        private bool propriedadeFieldSpecified;
        
        private int tipoRotaField;
        
        private bool tipoRotaFieldSpecified;
        
        /// <remarks/>
        public int Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoSpecified {
            get {
                return this.codigoFieldSpecified;
            }
            set {
                this.codigoFieldSpecified = value;
            }
        }
        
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
        public string Filial {
            get {
                return this.filialField;
            }
            set {
                this.filialField = value;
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
        public System.DateTime Hora {
            get {
                return this.horaField;
            }
            set {
                this.horaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoraSpecified {
            get {
                return this.horaFieldSpecified;
            }
            set {
                this.horaFieldSpecified = value;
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
        public int MotivoNaoColeta {
            get {
                return this.motivoNaoColetaField;
            }
            set {
                this.motivoNaoColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MotivoNaoColetaSpecified {
            get {
                return this.motivoNaoColetaFieldSpecified;
            }
            set {
                this.motivoNaoColetaFieldSpecified = value;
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
        public string Placa {
            get {
                return this.placaField;
            }
            set {
                this.placaField = value;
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
        public string Produtor {
            get {
                return this.produtorField;
            }
            set {
                this.produtorField = value;
            }
        }
        
        /// <remarks/>
        public int Propriedade {
            get {
                return this.propriedadeField;
            }
            set {
                this.propriedadeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropriedadeSpecified {
            get {
                return this.propriedadeFieldSpecified;
            }
            set {
                this.propriedadeFieldSpecified = value;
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
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class Rota {
        
        private string codigoField;
        
        private string idRotaField;
        
        private string nomeField;
        
        private ERota tipoField;
        
        private bool tipoFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
            }
        }
        
        /// <remarks/>
        public ERota Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoSpecified {
            get {
                return this.tipoFieldSpecified;
            }
            set {
                this.tipoFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class RotaItens : Produtor {
        
        private string codigoRotaField;
        
        private bool efetuouColetaField;
        
        private bool efetuouColetaFieldSpecified;
        
        private int idRotaItensField;
        
        private bool idRotaItensFieldSpecified;
        
        private int idTanqueField;
        
        private bool idTanqueFieldSpecified;
        
        private int pagtoIndividualField;
        
        private bool pagtoIndividualFieldSpecified;
        
        private int sequenciaField;
        
        private bool sequenciaFieldSpecified;
        
        private ERota tipoRotaField;
        
        private bool tipoRotaFieldSpecified;
        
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
        public bool EfetuouColeta {
            get {
                return this.efetuouColetaField;
            }
            set {
                this.efetuouColetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EfetuouColetaSpecified {
            get {
                return this.efetuouColetaFieldSpecified;
            }
            set {
                this.efetuouColetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int IdRotaItens {
            get {
                return this.idRotaItensField;
            }
            set {
                this.idRotaItensField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdRotaItensSpecified {
            get {
                return this.idRotaItensFieldSpecified;
            }
            set {
                this.idRotaItensFieldSpecified = value;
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
        public int PagtoIndividual {
            get {
                return this.pagtoIndividualField;
            }
            set {
                this.pagtoIndividualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagtoIndividualSpecified {
            get {
                return this.pagtoIndividualFieldSpecified;
            }
            set {
                this.pagtoIndividualFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Sequencia {
            get {
                return this.sequenciaField;
            }
            set {
                this.sequenciaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SequenciaSpecified {
            get {
                return this.sequenciaFieldSpecified;
            }
            set {
                this.sequenciaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ERota TipoRota {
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
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class RotasConvencionais {
        
        private int calculoPagtProdutoresField;
        
        private bool calculoPagtProdutoresFieldSpecified;
        
        private string codigoRotaField;
        
        private string nomeRotaField;
        
        private int pontoDeColetaField;
        
        private bool pontoDeColetaFieldSpecified;
        
        private string produtorField;
        
        private string proprietarioLinhaField;
        
        /// <remarks/>
        public int CalculoPagtProdutores {
            get {
                return this.calculoPagtProdutoresField;
            }
            set {
                this.calculoPagtProdutoresField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalculoPagtProdutoresSpecified {
            get {
                return this.calculoPagtProdutoresFieldSpecified;
            }
            set {
                this.calculoPagtProdutoresFieldSpecified = value;
            }
        }
        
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
        public string NomeRota {
            get {
                return this.nomeRotaField;
            }
            set {
                this.nomeRotaField = value;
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
        public string Produtor {
            get {
                return this.produtorField;
            }
            set {
                this.produtorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProprietarioLinha {
            get {
                return this.proprietarioLinhaField;
            }
            set {
                this.proprietarioLinhaField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class TblReguaTanque {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string marcaField;
        
        private string modeloField;
        
        private TblReguaTanqueItens[] tblReguaTanqueItensField;
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Marca {
            get {
                return this.marcaField;
            }
            set {
                this.marcaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Modelo {
            get {
                return this.modeloField;
            }
            set {
                this.modeloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TblReguaTanqueItens[] TblReguaTanqueItens {
            get {
                return this.tblReguaTanqueItensField;
            }
            set {
                this.tblReguaTanqueItensField = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public partial class TblReguaTanqueItens {
        
        private int medicaoLitrosField;
        
        private bool medicaoLitrosFieldSpecified;
        
        private int medicaoMmField;
        
        private bool medicaoMmFieldSpecified;
        
        private int tanqueIdField;
        
        private bool tanqueIdFieldSpecified;
        
        /// <remarks/>
        public int MedicaoLitros {
            get {
                return this.medicaoLitrosField;
            }
            set {
                this.medicaoLitrosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MedicaoLitrosSpecified {
            get {
                return this.medicaoLitrosFieldSpecified;
            }
            set {
                this.medicaoLitrosFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MedicaoMm {
            get {
                return this.medicaoMmField;
            }
            set {
                this.medicaoMmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MedicaoMmSpecified {
            get {
                return this.medicaoMmFieldSpecified;
            }
            set {
                this.medicaoMmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int TanqueId {
            get {
                return this.tanqueIdField;
            }
            set {
                this.tanqueIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TanqueIdSpecified {
            get {
                return this.tanqueIdFieldSpecified;
            }
            set {
                this.tanqueIdFieldSpecified = value;
            }
        }
        
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Braneza.RecepcaoLeite.Server.Entidades")]
    public enum ERota {
        
        /// <remarks/>
        Convencional,
        
        /// <remarks/>
        Comunitario,
        
        /// <remarks/>
        Resfriado,
        
        /// <remarks/>
        Covos,
    }
}
